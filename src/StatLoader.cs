/*
 * Fills a board of race records by writing one RaceStats field into each of 72 TextMesh labels.
 * After waiting a few frames it finds the RaceStats and GlobalGameVariables objects, then collects
 * four child labels from each of 18 panels named track_class. Each label gets a fixed prefix
 * followed by one RaceStats field. GlobalVariables.Lang selects English prefixes for 1 and Korean
 * prefixes for 2. The Korean path first rewrites some Place and Clean values inside the RaceStats
 * component itself, so that changed state is shared with every other reader of those fields. If no
 * RaceStats object exists nothing happens, but once it does, every panel and its four named
 * children must exist or the lookups throw before any text is written.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// The class keeps no fields. Every object it touches is looked up by name inside Start, so
/// renaming a panel, a child label, RaceStats or GlobalGameVariables in the scene breaks it at run
/// time without any compile error.
/// </summary>
[Serializable]
public class StatLoader : MonoBehaviour
{
    /// <summary>
    /// Unity constructs the component itself. Nothing is set here, and all scene lookups wait until
    /// Start.
    /// </summary>
    public StatLoader()
    {
    }

    /// <summary>
    /// Runs as a coroutine because Unity accepts an IEnumerator from Start. It fills the four
    /// TextMesh labels of each of the 18 track/class panels from the RaceStats record fields.
    /// Labels are written only when GV.Lang is 1 or 2. For any other value, every label keeps the
    /// text it has in the scene.
    /// </summary>
    public virtual System.Collections.IEnumerator Start()
    {
        // Each yield return null suspends the coroutine until the next frame, so these six lines
        // postpone every lookup below by six frames. Objects created, or fields filled in, during
        // those frames are visible to the reads that follow. Removing yields moves the reads
        // earlier.
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        // GameObject.Find returns null when no active object has that name, and Unity's Object
        // bool conversion turns null into false. Without RaceStats the coroutine therefore ends
        // here and every label keeps its scene text. Only this object is checked;
        // GlobalGameVariables and all panels are assumed present.
        if (!GameObject.Find("RaceStats")) yield break;
        // GetComponent by string returns a Component that is cast to RaceStats. If the object
        // carries no RaceStats component the cast yields null, and the first RS field read in
        // either language block throws NullReferenceException.
        RaceStats RS = (RaceStats)GameObject.Find("RaceStats").GetComponent("RaceStats");
        // There is no guard here. If GlobalGameVariables is missing, Find returns null and the
        // GetComponent call throws NullReferenceException, which ends the coroutine before any
        // label changes. GV is read only for its Lang value.
        GlobalVariables GV = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        // Each panel is a top-level object named after a track (City, Space, Water, Ice, Jungle,
        // Collos) and a class suffix Q, S or F. transform.Find with a plain name searches only
        // that panel's direct children. A missing panel makes .transform throw, and a missing
        // child makes .GetComponent throw. Each local's prefix is the track letter plus the class
        // letter, so City_Q gives CQ_ and City_F gives CF_.
        TextMesh CQ_Best = (TextMesh)GameObject.Find("City_Q").transform.Find("Best").GetComponent(typeof(TextMesh));
        TextMesh CQ_Place = (TextMesh)GameObject.Find("City_Q").transform.Find("Place").GetComponent(typeof(TextMesh));
        TextMesh CQ_Clean = (TextMesh)GameObject.Find("City_Q").transform.Find("Clean").GetComponent(typeof(TextMesh));
        TextMesh CQ_Speed = (TextMesh)GameObject.Find("City_Q").transform.Find("Speed").GetComponent(typeof(TextMesh));
        // The local prefixes must match the RaceStats field prefixes used below, because each
        // label is paired with the RS field that carries the same prefix.
        TextMesh CS_Best = (TextMesh)GameObject.Find("City_S").transform.Find("Best").GetComponent(typeof(TextMesh));
        TextMesh CS_Place = (TextMesh)GameObject.Find("City_S").transform.Find("Place").GetComponent(typeof(TextMesh));
        TextMesh CS_Clean = (TextMesh)GameObject.Find("City_S").transform.Find("Clean").GetComponent(typeof(TextMesh));
        TextMesh CS_Speed = (TextMesh)GameObject.Find("City_S").transform.Find("Speed").GetComponent(typeof(TextMesh));
        TextMesh CF_Best = (TextMesh)GameObject.Find("City_F").transform.Find("Best").GetComponent(typeof(TextMesh));
        TextMesh CF_Place = (TextMesh)GameObject.Find("City_F").transform.Find("Place").GetComponent(typeof(TextMesh));
        TextMesh CF_Clean = (TextMesh)GameObject.Find("City_F").transform.Find("Clean").GetComponent(typeof(TextMesh));
        TextMesh CF_Speed = (TextMesh)GameObject.Find("City_F").transform.Find("Speed").GetComponent(typeof(TextMesh));
        // All 72 lookups run before Lang is checked. The scene must therefore contain every panel
        // even when the Lang value leaves the labels untouched.
        TextMesh SQ_Best = (TextMesh)GameObject.Find("Space_Q").transform.Find("Best").GetComponent(typeof(TextMesh));
        TextMesh SQ_Place = (TextMesh)GameObject.Find("Space_Q").transform.Find("Place").GetComponent(typeof(TextMesh));
        TextMesh SQ_Clean = (TextMesh)GameObject.Find("Space_Q").transform.Find("Clean").GetComponent(typeof(TextMesh));
        TextMesh SQ_Speed = (TextMesh)GameObject.Find("Space_Q").transform.Find("Speed").GetComponent(typeof(TextMesh));
        TextMesh SS_Best = (TextMesh)GameObject.Find("Space_S").transform.Find("Best").GetComponent(typeof(TextMesh));
        TextMesh SS_Place = (TextMesh)GameObject.Find("Space_S").transform.Find("Place").GetComponent(typeof(TextMesh));
        TextMesh SS_Clean = (TextMesh)GameObject.Find("Space_S").transform.Find("Clean").GetComponent(typeof(TextMesh));
        TextMesh SS_Speed = (TextMesh)GameObject.Find("Space_S").transform.Find("Speed").GetComponent(typeof(TextMesh));
        TextMesh SF_Best = (TextMesh)GameObject.Find("Space_F").transform.Find("Best").GetComponent(typeof(TextMesh));
        TextMesh SF_Place = (TextMesh)GameObject.Find("Space_F").transform.Find("Place").GetComponent(typeof(TextMesh));
        TextMesh SF_Clean = (TextMesh)GameObject.Find("Space_F").transform.Find("Clean").GetComponent(typeof(TextMesh));
        TextMesh SF_Speed = (TextMesh)GameObject.Find("Space_F").transform.Find("Speed").GetComponent(typeof(TextMesh));
        // The Water panels follow the same four-child layout: Best, Place, Clean and Speed.
        TextMesh WQ_Best = (TextMesh)GameObject.Find("Water_Q").transform.Find("Best").GetComponent(typeof(TextMesh));
        TextMesh WQ_Place = (TextMesh)GameObject.Find("Water_Q").transform.Find("Place").GetComponent(typeof(TextMesh));
        TextMesh WQ_Clean = (TextMesh)GameObject.Find("Water_Q").transform.Find("Clean").GetComponent(typeof(TextMesh));
        TextMesh WQ_Speed = (TextMesh)GameObject.Find("Water_Q").transform.Find("Speed").GetComponent(typeof(TextMesh));
        TextMesh WS_Best = (TextMesh)GameObject.Find("Water_S").transform.Find("Best").GetComponent(typeof(TextMesh));
        TextMesh WS_Place = (TextMesh)GameObject.Find("Water_S").transform.Find("Place").GetComponent(typeof(TextMesh));
        TextMesh WS_Clean = (TextMesh)GameObject.Find("Water_S").transform.Find("Clean").GetComponent(typeof(TextMesh));
        TextMesh WS_Speed = (TextMesh)GameObject.Find("Water_S").transform.Find("Speed").GetComponent(typeof(TextMesh));
        TextMesh WF_Best = (TextMesh)GameObject.Find("Water_F").transform.Find("Best").GetComponent(typeof(TextMesh));
        TextMesh WF_Place = (TextMesh)GameObject.Find("Water_F").transform.Find("Place").GetComponent(typeof(TextMesh));
        TextMesh WF_Clean = (TextMesh)GameObject.Find("Water_F").transform.Find("Clean").GetComponent(typeof(TextMesh));
        TextMesh WF_Speed = (TextMesh)GameObject.Find("Water_F").transform.Find("Speed").GetComponent(typeof(TextMesh));
        // A child found by name but lacking a TextMesh component gives null here without throwing.
        // The failure only shows up when .text is assigned in a language block.
        TextMesh IQ_Best = (TextMesh)GameObject.Find("Ice_Q").transform.Find("Best").GetComponent(typeof(TextMesh));
        TextMesh IQ_Place = (TextMesh)GameObject.Find("Ice_Q").transform.Find("Place").GetComponent(typeof(TextMesh));
        TextMesh IQ_Clean = (TextMesh)GameObject.Find("Ice_Q").transform.Find("Clean").GetComponent(typeof(TextMesh));
        TextMesh IQ_Speed = (TextMesh)GameObject.Find("Ice_Q").transform.Find("Speed").GetComponent(typeof(TextMesh));
        TextMesh IS_Best = (TextMesh)GameObject.Find("Ice_S").transform.Find("Best").GetComponent(typeof(TextMesh));
        TextMesh IS_Place = (TextMesh)GameObject.Find("Ice_S").transform.Find("Place").GetComponent(typeof(TextMesh));
        TextMesh IS_Clean = (TextMesh)GameObject.Find("Ice_S").transform.Find("Clean").GetComponent(typeof(TextMesh));
        TextMesh IS_Speed = (TextMesh)GameObject.Find("Ice_S").transform.Find("Speed").GetComponent(typeof(TextMesh));
        TextMesh IF_Best = (TextMesh)GameObject.Find("Ice_F").transform.Find("Best").GetComponent(typeof(TextMesh));
        TextMesh IF_Place = (TextMesh)GameObject.Find("Ice_F").transform.Find("Place").GetComponent(typeof(TextMesh));
        TextMesh IF_Clean = (TextMesh)GameObject.Find("Ice_F").transform.Find("Clean").GetComponent(typeof(TextMesh));
        TextMesh IF_Speed = (TextMesh)GameObject.Find("Ice_F").transform.Find("Speed").GetComponent(typeof(TextMesh));
        // The Jungle panels use the J prefix for both the locals and the matching RaceStats
        // fields.
        TextMesh JQ_Best = (TextMesh)GameObject.Find("Jungle_Q").transform.Find("Best").GetComponent(typeof(TextMesh));
        TextMesh JQ_Place = (TextMesh)GameObject.Find("Jungle_Q").transform.Find("Place").GetComponent(typeof(TextMesh));
        TextMesh JQ_Clean = (TextMesh)GameObject.Find("Jungle_Q").transform.Find("Clean").GetComponent(typeof(TextMesh));
        TextMesh JQ_Speed = (TextMesh)GameObject.Find("Jungle_Q").transform.Find("Speed").GetComponent(typeof(TextMesh));
        TextMesh JS_Best = (TextMesh)GameObject.Find("Jungle_S").transform.Find("Best").GetComponent(typeof(TextMesh));
        TextMesh JS_Place = (TextMesh)GameObject.Find("Jungle_S").transform.Find("Place").GetComponent(typeof(TextMesh));
        TextMesh JS_Clean = (TextMesh)GameObject.Find("Jungle_S").transform.Find("Clean").GetComponent(typeof(TextMesh));
        TextMesh JS_Speed = (TextMesh)GameObject.Find("Jungle_S").transform.Find("Speed").GetComponent(typeof(TextMesh));
        TextMesh JF_Best = (TextMesh)GameObject.Find("Jungle_F").transform.Find("Best").GetComponent(typeof(TextMesh));
        TextMesh JF_Place = (TextMesh)GameObject.Find("Jungle_F").transform.Find("Place").GetComponent(typeof(TextMesh));
        TextMesh JF_Clean = (TextMesh)GameObject.Find("Jungle_F").transform.Find("Clean").GetComponent(typeof(TextMesh));
        TextMesh JF_Speed = (TextMesh)GameObject.Find("Jungle_F").transform.Find("Speed").GetComponent(typeof(TextMesh));
        // The Collos panels use the two-letter prefix Co, which keeps them apart from the City
        // locals that already start with C.
        TextMesh CoQ_Best = (TextMesh)GameObject.Find("Collos_Q").transform.Find("Best").GetComponent(typeof(TextMesh));
        TextMesh CoQ_Place = (TextMesh)GameObject.Find("Collos_Q").transform.Find("Place").GetComponent(typeof(TextMesh));
        TextMesh CoQ_Clean = (TextMesh)GameObject.Find("Collos_Q").transform.Find("Clean").GetComponent(typeof(TextMesh));
        TextMesh CoQ_Speed = (TextMesh)GameObject.Find("Collos_Q").transform.Find("Speed").GetComponent(typeof(TextMesh));
        TextMesh CoS_Best = (TextMesh)GameObject.Find("Collos_S").transform.Find("Best").GetComponent(typeof(TextMesh));
        TextMesh CoS_Place = (TextMesh)GameObject.Find("Collos_S").transform.Find("Place").GetComponent(typeof(TextMesh));
        TextMesh CoS_Clean = (TextMesh)GameObject.Find("Collos_S").transform.Find("Clean").GetComponent(typeof(TextMesh));
        TextMesh CoS_Speed = (TextMesh)GameObject.Find("Collos_S").transform.Find("Speed").GetComponent(typeof(TextMesh));
        TextMesh CoF_Best = (TextMesh)GameObject.Find("Collos_F").transform.Find("Best").GetComponent(typeof(TextMesh));
        TextMesh CoF_Place = (TextMesh)GameObject.Find("Collos_F").transform.Find("Place").GetComponent(typeof(TextMesh));
        TextMesh CoF_Clean = (TextMesh)GameObject.Find("Collos_F").transform.Find("Clean").GetComponent(typeof(TextMesh));
        TextMesh CoF_Speed = (TextMesh)GameObject.Find("Collos_F").transform.Find("Speed").GetComponent(typeof(TextMesh));
        // Lang 1 uses English prefixes and shows each RaceStats field exactly as stored. For
        // example, if RS.CQ_Best holds 1:02.35 the label reads Best Lap: 1:02.35, and a Place of
        // N/A appears as Best Place: N/A. The two language blocks are separate ifs, but Lang holds
        // a single value, so at most one of them runs.
        if (GV.Lang == 1)
        {
            // RuntimeServices.op_Addition joins the label with the field through Boo's dynamic
            // addition, which gives text whatever the field's own type is.
            CQ_Best.text = RuntimeServices.op_Addition("Best Lap: ", RS.CQ_Best);
            // Place labels read the matching *_Place field. This branch applies no substitution,
            // so N/A is shown as it is.
            CQ_Place.text = RuntimeServices.op_Addition("Best Place: ", RS.CQ_Place);
            CQ_Clean.text = RuntimeServices.op_Addition("Clean Race: ", RS.CQ_Clean);
            // The Speed label reads the *_Top field, not a field named Speed. Keep this pairing
            // when adding or renaming panels.
            CQ_Speed.text = RuntimeServices.op_Addition("Top Speed: ", RS.CQ_Top);
            CS_Best.text = RuntimeServices.op_Addition("Best Lap: ", RS.CS_Best);
            CS_Place.text = RuntimeServices.op_Addition("Best Place: ", RS.CS_Place);
            CS_Clean.text = RuntimeServices.op_Addition("Clean Race: ", RS.CS_Clean);
            CS_Speed.text = RuntimeServices.op_Addition("Top Speed: ", RS.CS_Top);
            CF_Best.text = RuntimeServices.op_Addition("Best Lap: ", RS.CF_Best);
            CF_Place.text = RuntimeServices.op_Addition("Best Place: ", RS.CF_Place);
            CF_Clean.text = RuntimeServices.op_Addition("Clean Race: ", RS.CF_Clean);
            CF_Speed.text = RuntimeServices.op_Addition("Top Speed: ", RS.CF_Top);
            // Each label must read the field with its own panel prefix. Pairing SQ_Best with
            // RS.CQ_Best would still compile, but it would show City's record on a Space panel.
            SQ_Best.text = RuntimeServices.op_Addition("Best Lap: ", RS.SQ_Best);
            SQ_Place.text = RuntimeServices.op_Addition("Best Place: ", RS.SQ_Place);
            SQ_Clean.text = RuntimeServices.op_Addition("Clean Race: ", RS.SQ_Clean);
            SQ_Speed.text = RuntimeServices.op_Addition("Top Speed: ", RS.SQ_Top);
            SS_Best.text = RuntimeServices.op_Addition("Best Lap: ", RS.SS_Best);
            SS_Place.text = RuntimeServices.op_Addition("Best Place: ", RS.SS_Place);
            SS_Clean.text = RuntimeServices.op_Addition("Clean Race: ", RS.SS_Clean);
            SS_Speed.text = RuntimeServices.op_Addition("Top Speed: ", RS.SS_Top);
            SF_Best.text = RuntimeServices.op_Addition("Best Lap: ", RS.SF_Best);
            SF_Place.text = RuntimeServices.op_Addition("Best Place: ", RS.SF_Place);
            SF_Clean.text = RuntimeServices.op_Addition("Clean Race: ", RS.SF_Clean);
            SF_Speed.text = RuntimeServices.op_Addition("Top Speed: ", RS.SF_Top);
            // The Water rows repeat the same four-line pattern: Best to *_Best, Place to *_Place,
            // Clean to *_Clean, Speed to *_Top.
            WQ_Best.text = RuntimeServices.op_Addition("Best Lap: ", RS.WQ_Best);
            WQ_Place.text = RuntimeServices.op_Addition("Best Place: ", RS.WQ_Place);
            WQ_Clean.text = RuntimeServices.op_Addition("Clean Race: ", RS.WQ_Clean);
            WQ_Speed.text = RuntimeServices.op_Addition("Top Speed: ", RS.WQ_Top);
            WS_Best.text = RuntimeServices.op_Addition("Best Lap: ", RS.WS_Best);
            WS_Place.text = RuntimeServices.op_Addition("Best Place: ", RS.WS_Place);
            WS_Clean.text = RuntimeServices.op_Addition("Clean Race: ", RS.WS_Clean);
            WS_Speed.text = RuntimeServices.op_Addition("Top Speed: ", RS.WS_Top);
            WF_Best.text = RuntimeServices.op_Addition("Best Lap: ", RS.WF_Best);
            WF_Place.text = RuntimeServices.op_Addition("Best Place: ", RS.WF_Place);
            WF_Clean.text = RuntimeServices.op_Addition("Clean Race: ", RS.WF_Clean);
            WF_Speed.text = RuntimeServices.op_Addition("Top Speed: ", RS.WF_Top);
            IQ_Best.text = RuntimeServices.op_Addition("Best Lap: ", RS.IQ_Best);
            IQ_Place.text = RuntimeServices.op_Addition("Best Place: ", RS.IQ_Place);
            IQ_Clean.text = RuntimeServices.op_Addition("Clean Race: ", RS.IQ_Clean);
            IQ_Speed.text = RuntimeServices.op_Addition("Top Speed: ", RS.IQ_Top);
            IS_Best.text = RuntimeServices.op_Addition("Best Lap: ", RS.IS_Best);
            IS_Place.text = RuntimeServices.op_Addition("Best Place: ", RS.IS_Place);
            IS_Clean.text = RuntimeServices.op_Addition("Clean Race: ", RS.IS_Clean);
            IS_Speed.text = RuntimeServices.op_Addition("Top Speed: ", RS.IS_Top);
            IF_Best.text = RuntimeServices.op_Addition("Best Lap: ", RS.IF_Best);
            IF_Place.text = RuntimeServices.op_Addition("Best Place: ", RS.IF_Place);
            IF_Clean.text = RuntimeServices.op_Addition("Clean Race: ", RS.IF_Clean);
            IF_Speed.text = RuntimeServices.op_Addition("Top Speed: ", RS.IF_Top);
            // The Jungle rows read the J-prefixed RaceStats fields in the same order as the other
            // panels.
            JQ_Best.text = RuntimeServices.op_Addition("Best Lap: ", RS.JQ_Best);
            JQ_Place.text = RuntimeServices.op_Addition("Best Place: ", RS.JQ_Place);
            JQ_Clean.text = RuntimeServices.op_Addition("Clean Race: ", RS.JQ_Clean);
            JQ_Speed.text = RuntimeServices.op_Addition("Top Speed: ", RS.JQ_Top);
            JS_Best.text = RuntimeServices.op_Addition("Best Lap: ", RS.JS_Best);
            JS_Place.text = RuntimeServices.op_Addition("Best Place: ", RS.JS_Place);
            JS_Clean.text = RuntimeServices.op_Addition("Clean Race: ", RS.JS_Clean);
            JS_Speed.text = RuntimeServices.op_Addition("Top Speed: ", RS.JS_Top);
            JF_Best.text = RuntimeServices.op_Addition("Best Lap: ", RS.JF_Best);
            JF_Place.text = RuntimeServices.op_Addition("Best Place: ", RS.JF_Place);
            JF_Clean.text = RuntimeServices.op_Addition("Clean Race: ", RS.JF_Clean);
            JF_Speed.text = RuntimeServices.op_Addition("Top Speed: ", RS.JF_Top);
            CoQ_Best.text = RuntimeServices.op_Addition("Best Lap: ", RS.CoQ_Best);
            CoQ_Place.text = RuntimeServices.op_Addition("Best Place: ", RS.CoQ_Place);
            CoQ_Clean.text = RuntimeServices.op_Addition("Clean Race: ", RS.CoQ_Clean);
            CoQ_Speed.text = RuntimeServices.op_Addition("Top Speed: ", RS.CoQ_Top);
            CoS_Best.text = RuntimeServices.op_Addition("Best Lap: ", RS.CoS_Best);
            CoS_Place.text = RuntimeServices.op_Addition("Best Place: ", RS.CoS_Place);
            CoS_Clean.text = RuntimeServices.op_Addition("Clean Race: ", RS.CoS_Clean);
            CoS_Speed.text = RuntimeServices.op_Addition("Top Speed: ", RS.CoS_Top);
            CoF_Best.text = RuntimeServices.op_Addition("Best Lap: ", RS.CoF_Best);
            CoF_Place.text = RuntimeServices.op_Addition("Best Place: ", RS.CoF_Place);
            CoF_Clean.text = RuntimeServices.op_Addition("Clean Race: ", RS.CoF_Clean);
            // This is the last write for Lang 1. In this branch the RaceStats fields are only read
            // and never changed, unlike the Lang 2 branch.
            CoF_Speed.text = RuntimeServices.op_Addition("Top Speed: ", RS.CoF_Top);
        }
        // Lang 2 works in two phases. It first rewrites selected RaceStats fields in place, then
        // builds the labels from those fields, so the labels show the rewritten values. Because
        // the rewrite changes the RaceStats component itself, anything that reads these fields
        // afterwards gets the replacement text instead of Not Performed, Yes or N/A. That includes
        // a later Lang 1 pass while the same RaceStats object exists.
        if (GV.Lang == 2)
        {
            // Only the exact values Not Performed and Yes are replaced; any other Clean value
            // passes through unchanged. The Not Performed test runs first, and its replacement is
            // not Yes, so the Yes test cannot match a value the first test just wrote.
            if (RS.CQ_Clean == "Not Performed")
            {
                RS.CQ_Clean = "수행되지";
            }
            if (RS.CQ_Clean == "Yes")
            {
                RS.CQ_Clean = "그렇습니다";
            }
            // Example: if CS_Clean holds Yes, only the second test fires, and the Clean label
            // built below shows the Clean prefix followed by that replacement. If it holds Not
            // Performed, only the first test fires.
            if (RS.CS_Clean == "Not Performed")
            {
                RS.CS_Clean = "수행되지";
            }
            if (RS.CS_Clean == "Yes")
            {
                RS.CS_Clean = "그렇습니다";
            }
            if (RS.CF_Clean == "Not Performed")
            {
                RS.CF_Clean = "수행되지";
            }
            if (RS.CF_Clean == "Yes")
            {
                RS.CF_Clean = "그렇습니다";
            }
            // The Space Clean fields get the same pair of exact-match replacements as the City
            // fields.
            if (RS.SQ_Clean == "Not Performed")
            {
                RS.SQ_Clean = "수행되지";
            }
            if (RS.SQ_Clean == "Yes")
            {
                RS.SQ_Clean = "그렇습니다";
            }
            if (RS.SS_Clean == "Not Performed")
            {
                RS.SS_Clean = "수행되지";
            }
            if (RS.SS_Clean == "Yes")
            {
                RS.SS_Clean = "그렇습니다";
            }
            if (RS.SF_Clean == "Not Performed")
            {
                RS.SF_Clean = "수행되지";
            }
            if (RS.SF_Clean == "Yes")
            {
                RS.SF_Clean = "그렇습니다";
            }
            // The Water Clean fields use the same two replacements. Each field is tested on its
            // own, so one panel's value never affects another's.
            if (RS.WQ_Clean == "Not Performed")
            {
                RS.WQ_Clean = "수행되지";
            }
            if (RS.WQ_Clean == "Yes")
            {
                RS.WQ_Clean = "그렇습니다";
            }
            if (RS.WS_Clean == "Not Performed")
            {
                RS.WS_Clean = "수행되지";
            }
            if (RS.WS_Clean == "Yes")
            {
                RS.WS_Clean = "그렇습니다";
            }
            if (RS.WF_Clean == "Not Performed")
            {
                RS.WF_Clean = "수행되지";
            }
            if (RS.WF_Clean == "Yes")
            {
                RS.WF_Clean = "그렇습니다";
            }
            // The Ice Clean fields follow the same pattern.
            if (RS.IQ_Clean == "Not Performed")
            {
                RS.IQ_Clean = "수행되지";
            }
            if (RS.IQ_Clean == "Yes")
            {
                RS.IQ_Clean = "그렇습니다";
            }
            if (RS.IS_Clean == "Not Performed")
            {
                RS.IS_Clean = "수행되지";
            }
            if (RS.IS_Clean == "Yes")
            {
                RS.IS_Clean = "그렇습니다";
            }
            if (RS.IF_Clean == "Not Performed")
            {
                RS.IF_Clean = "수행되지";
            }
            if (RS.IF_Clean == "Yes")
            {
                RS.IF_Clean = "그렇습니다";
            }
            // The Jungle Clean fields follow the same pattern.
            if (RS.JQ_Clean == "Not Performed")
            {
                RS.JQ_Clean = "수행되지";
            }
            if (RS.JQ_Clean == "Yes")
            {
                RS.JQ_Clean = "그렇습니다";
            }
            if (RS.JS_Clean == "Not Performed")
            {
                RS.JS_Clean = "수행되지";
            }
            if (RS.JS_Clean == "Yes")
            {
                RS.JS_Clean = "그렇습니다";
            }
            if (RS.JF_Clean == "Not Performed")
            {
                RS.JF_Clean = "수행되지";
            }
            if (RS.JF_Clean == "Yes")
            {
                RS.JF_Clean = "그렇습니다";
            }
            // The Collos Clean fields, prefixed Co, follow the same pattern.
            if (RS.CoQ_Clean == "Not Performed")
            {
                RS.CoQ_Clean = "수행되지";
            }
            if (RS.CoQ_Clean == "Yes")
            {
                RS.CoQ_Clean = "그렇습니다";
            }
            if (RS.CoS_Clean == "Not Performed")
            {
                RS.CoS_Clean = "수행되지";
            }
            if (RS.CoS_Clean == "Yes")
            {
                RS.CoS_Clean = "그렇습니다";
            }
            if (RS.CoF_Clean == "Not Performed")
            {
                RS.CoF_Clean = "수행되지";
            }
            // Running this pass again on the same RaceStats changes nothing further, because the
            // replaced values no longer equal Not Performed or Yes.
            if (RS.CoF_Clean == "Yes")
            {
                RS.CoF_Clean = "그렇습니다";
            }
            // A Place value of exactly N/A becomes ?, and any other Place value is left as it is.
            // For example, a CQ_Place of N/A ends as ? and its label reads 최고의 장소: ?. The Best and
            // Top fields get no rewrite in this branch.
            if (RS.CQ_Place == "N/A")
            {
                RS.CQ_Place = "?";
            }
            if (RS.CS_Place == "N/A")
            {
                RS.CS_Place = "?";
            }
            if (RS.CF_Place == "N/A")
            {
                RS.CF_Place = "?";
            }
            // The Space Place fields use the same N/A test. The value ? never equals N/A, so a
            // repeated pass leaves it alone.
            if (RS.SQ_Place == "N/A")
            {
                RS.SQ_Place = "?";
            }
            if (RS.SS_Place == "N/A")
            {
                RS.SS_Place = "?";
            }
            if (RS.SF_Place == "N/A")
            {
                RS.SF_Place = "?";
            }
            if (RS.WQ_Place == "N/A")
            {
                RS.WQ_Place = "?";
            }
            if (RS.WS_Place == "N/A")
            {
                RS.WS_Place = "?";
            }
            if (RS.WF_Place == "N/A")
            {
                RS.WF_Place = "?";
            }
            // The Ice Place fields use the same N/A test.
            if (RS.IQ_Place == "N/A")
            {
                RS.IQ_Place = "?";
            }
            if (RS.IS_Place == "N/A")
            {
                RS.IS_Place = "?";
            }
            if (RS.IF_Place == "N/A")
            {
                RS.IF_Place = "?";
            }
            if (RS.JQ_Place == "N/A")
            {
                RS.JQ_Place = "?";
            }
            if (RS.JS_Place == "N/A")
            {
                RS.JS_Place = "?";
            }
            if (RS.JF_Place == "N/A")
            {
                RS.JF_Place = "?";
            }
            // The Collos Place fields use the same N/A test and complete the substitutions for all
            // 18 panels.
            if (RS.CoQ_Place == "N/A")
            {
                RS.CoQ_Place = "?";
            }
            if (RS.CoS_Place == "N/A")
            {
                RS.CoS_Place = "?";
            }
            if (RS.CoF_Place == "N/A")
            {
                RS.CoF_Place = "?";
            }
            // The labels are built only after every rewrite above. Moving these assignments
            // earlier would show the untranslated Not Performed, Yes or N/A values.
            CQ_Best.text = RuntimeServices.op_Addition("최고 lap: ", RS.CQ_Best);
            CQ_Place.text = RuntimeServices.op_Addition("최고의 장소: ", RS.CQ_Place);
            // Clean labels here read the field as rewritten above, so they show the replacement
            // text rather than the stored English value.
            CQ_Clean.text = RuntimeServices.op_Addition("완벽한 인종: ", RS.CQ_Clean);
            // As in Lang 1, Speed labels read *_Top. This branch never rewrites that field, so it
            // appears as stored.
            CQ_Speed.text = RuntimeServices.op_Addition("최고 속도: ", RS.CQ_Top);
            CS_Best.text = RuntimeServices.op_Addition("최고 lap: ", RS.CS_Best);
            CS_Place.text = RuntimeServices.op_Addition("최고의 장소: ", RS.CS_Place);
            CS_Clean.text = RuntimeServices.op_Addition("완벽한 인종: ", RS.CS_Clean);
            CS_Speed.text = RuntimeServices.op_Addition("최고 속도: ", RS.CS_Top);
            CF_Best.text = RuntimeServices.op_Addition("최고 lap: ", RS.CF_Best);
            CF_Place.text = RuntimeServices.op_Addition("최고의 장소: ", RS.CF_Place);
            CF_Clean.text = RuntimeServices.op_Addition("완벽한 인종: ", RS.CF_Clean);
            CF_Speed.text = RuntimeServices.op_Addition("최고 속도: ", RS.CF_Top);
            // The Space labels use the same Korean prefixes as the City labels, with the
            // S-prefixed fields.
            SQ_Best.text = RuntimeServices.op_Addition("최고 lap: ", RS.SQ_Best);
            SQ_Place.text = RuntimeServices.op_Addition("최고의 장소: ", RS.SQ_Place);
            SQ_Clean.text = RuntimeServices.op_Addition("완벽한 인종: ", RS.SQ_Clean);
            SQ_Speed.text = RuntimeServices.op_Addition("최고 속도: ", RS.SQ_Top);
            SS_Best.text = RuntimeServices.op_Addition("최고 lap: ", RS.SS_Best);
            SS_Place.text = RuntimeServices.op_Addition("최고의 장소: ", RS.SS_Place);
            SS_Clean.text = RuntimeServices.op_Addition("완벽한 인종: ", RS.SS_Clean);
            SS_Speed.text = RuntimeServices.op_Addition("최고 속도: ", RS.SS_Top);
            SF_Best.text = RuntimeServices.op_Addition("최고 lap: ", RS.SF_Best);
            SF_Place.text = RuntimeServices.op_Addition("최고의 장소: ", RS.SF_Place);
            SF_Clean.text = RuntimeServices.op_Addition("완벽한 인종: ", RS.SF_Clean);
            SF_Speed.text = RuntimeServices.op_Addition("최고 속도: ", RS.SF_Top);
            // The Water labels follow the same prefix and field pairing.
            WQ_Best.text = RuntimeServices.op_Addition("최고 lap: ", RS.WQ_Best);
            WQ_Place.text = RuntimeServices.op_Addition("최고의 장소: ", RS.WQ_Place);
            WQ_Clean.text = RuntimeServices.op_Addition("완벽한 인종: ", RS.WQ_Clean);
            WQ_Speed.text = RuntimeServices.op_Addition("최고 속도: ", RS.WQ_Top);
            WS_Best.text = RuntimeServices.op_Addition("최고 lap: ", RS.WS_Best);
            WS_Place.text = RuntimeServices.op_Addition("최고의 장소: ", RS.WS_Place);
            WS_Clean.text = RuntimeServices.op_Addition("완벽한 인종: ", RS.WS_Clean);
            WS_Speed.text = RuntimeServices.op_Addition("최고 속도: ", RS.WS_Top);
            WF_Best.text = RuntimeServices.op_Addition("최고 lap: ", RS.WF_Best);
            WF_Place.text = RuntimeServices.op_Addition("최고의 장소: ", RS.WF_Place);
            WF_Clean.text = RuntimeServices.op_Addition("완벽한 인종: ", RS.WF_Clean);
            WF_Speed.text = RuntimeServices.op_Addition("최고 속도: ", RS.WF_Top);
            // The Ice labels follow the same prefix and field pairing.
            IQ_Best.text = RuntimeServices.op_Addition("최고 lap: ", RS.IQ_Best);
            IQ_Place.text = RuntimeServices.op_Addition("최고의 장소: ", RS.IQ_Place);
            IQ_Clean.text = RuntimeServices.op_Addition("완벽한 인종: ", RS.IQ_Clean);
            IQ_Speed.text = RuntimeServices.op_Addition("최고 속도: ", RS.IQ_Top);
            IS_Best.text = RuntimeServices.op_Addition("최고 lap: ", RS.IS_Best);
            IS_Place.text = RuntimeServices.op_Addition("최고의 장소: ", RS.IS_Place);
            IS_Clean.text = RuntimeServices.op_Addition("완벽한 인종: ", RS.IS_Clean);
            IS_Speed.text = RuntimeServices.op_Addition("최고 속도: ", RS.IS_Top);
            IF_Best.text = RuntimeServices.op_Addition("최고 lap: ", RS.IF_Best);
            IF_Place.text = RuntimeServices.op_Addition("최고의 장소: ", RS.IF_Place);
            IF_Clean.text = RuntimeServices.op_Addition("완벽한 인종: ", RS.IF_Clean);
            IF_Speed.text = RuntimeServices.op_Addition("최고 속도: ", RS.IF_Top);
            // The Jungle labels follow the same prefix and field pairing.
            JQ_Best.text = RuntimeServices.op_Addition("최고 lap: ", RS.JQ_Best);
            JQ_Place.text = RuntimeServices.op_Addition("최고의 장소: ", RS.JQ_Place);
            JQ_Clean.text = RuntimeServices.op_Addition("완벽한 인종: ", RS.JQ_Clean);
            JQ_Speed.text = RuntimeServices.op_Addition("최고 속도: ", RS.JQ_Top);
            JS_Best.text = RuntimeServices.op_Addition("최고 lap: ", RS.JS_Best);
            JS_Place.text = RuntimeServices.op_Addition("최고의 장소: ", RS.JS_Place);
            JS_Clean.text = RuntimeServices.op_Addition("완벽한 인종: ", RS.JS_Clean);
            JS_Speed.text = RuntimeServices.op_Addition("최고 속도: ", RS.JS_Top);
            JF_Best.text = RuntimeServices.op_Addition("최고 lap: ", RS.JF_Best);
            JF_Place.text = RuntimeServices.op_Addition("최고의 장소: ", RS.JF_Place);
            JF_Clean.text = RuntimeServices.op_Addition("완벽한 인종: ", RS.JF_Clean);
            JF_Speed.text = RuntimeServices.op_Addition("최고 속도: ", RS.JF_Top);
            // The Collos labels read the Co-prefixed fields, including the Place and Clean values
            // rewritten above.
            CoQ_Best.text = RuntimeServices.op_Addition("최고 lap: ", RS.CoQ_Best);
            CoQ_Place.text = RuntimeServices.op_Addition("최고의 장소: ", RS.CoQ_Place);
            CoQ_Clean.text = RuntimeServices.op_Addition("완벽한 인종: ", RS.CoQ_Clean);
            CoQ_Speed.text = RuntimeServices.op_Addition("최고 속도: ", RS.CoQ_Top);
            CoS_Best.text = RuntimeServices.op_Addition("최고 lap: ", RS.CoS_Best);
            CoS_Place.text = RuntimeServices.op_Addition("최고의 장소: ", RS.CoS_Place);
            CoS_Clean.text = RuntimeServices.op_Addition("완벽한 인종: ", RS.CoS_Clean);
            CoS_Speed.text = RuntimeServices.op_Addition("최고 속도: ", RS.CoS_Top);
            CoF_Best.text = RuntimeServices.op_Addition("최고 lap: ", RS.CoF_Best);
            CoF_Place.text = RuntimeServices.op_Addition("최고의 장소: ", RS.CoF_Place);
            CoF_Clean.text = RuntimeServices.op_Addition("완벽한 인종: ", RS.CoF_Clean);
            // This is the last of the 72 label writes. Unity runs Start once per component
            // instance, so the labels are not refreshed later even if RaceStats changes.
            CoF_Speed.text = RuntimeServices.op_Addition("최고 속도: ", RS.CoF_Top);
        }
    }

    public virtual void Main()
    {
    }
}
