using System;
using UnityEngine;

[Serializable]
public class ParticleLimiter : MonoBehaviour
{
	public virtual void Start()
	{
		FD = (FrontDetector) GameObject.Find("FrontDetector").GetComponent("FrontDetector");
	}

	public virtual void Update()
	{
		ParticleEmitter particleEmitter = (ParticleEmitter) transform.GetComponent("EllipsoidParticleEmitter");
		// No particles at speeds up to 1; above that, emission rises 50 per speed unit from 0, so
		// speed 1.5 gives 25.
		if (!(FD.Speed <= 1f))
		{
			particleEmitter.emit = true;
			particleEmitter.maxEmission = FD.Speed*50 - 50;
			particleEmitter.minEmission = FD.Speed*50 - 50;
		}
		else particleEmitter.emit = false;
	}

	private FrontDetector FD;

	public virtual void Main()
	{
	}
}
