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
		// No particles at speeds up to 0.5; above that, emission rises 50 per speed unit, so speed
		// 1.5 gives 25.
		if (!(FD.Speed <= 0.5f))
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
