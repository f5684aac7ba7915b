/*
 * Each frame, checks whether object 2 lies inside any of five zone objects. For each zone that
 * holds it, the code deactivates object 58 and that zone, and plays a linked object. The zones are
 * checked in a fixed order within one pass, so several zones can fire in the same frame. The third
 * zone is only checked while tsel equals 2. Every step first writes a trace entry through a scoped
 * Blockly logger.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using Varwin;
using UnityEngine;

namespace Varwin
{
    public partial class LogicOfScene12 : SceneLogic
    {
        /// <summary>
        /// The loop has no exit, so this coroutine keeps running until whoever started it stops it.
        /// </summary>
        IEnumerator CheckPlayerZones()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("OxKjnT:ysQDrge]OBZLR");
            logger.Log("bsw~Lsztij;0}L8)h-Ew");
            while (true)
            {
                logger.Log(".[1g$sox+x~}n7W0?_ui");
                // The cast to dynamic resolves IsContainObject at runtime, and VCompare.NotEmpty
                // turns its result into the branch condition.
                if (VCompare.NotEmpty(((dynamic)Collection.Get(258)).IsContainObject(Collection.Get(2))))
                {
                    logger.Log("nbp:W!uOy/;MFjBGhx5P");
                    Collection.Get(58).Deactivate();
                    logger.Log(",K#NH3FnE#Z-+46VG?EQ");
                    ((dynamic)Collection.Get(285)).Play();
                    // In this branch the zone is deactivated after the play call, while the later
                    // branches deactivate their zone before playing.
                    logger.Log("gvWP8im0:8r`5#eDv6$O");
                    Collection.Get(258).Deactivate();
                }

                logger.Log("u,XZ=;ww[NR$:?gUNQzS");
                if (VCompare.NotEmpty(((dynamic)Collection.Get(260)).IsContainObject(Collection.Get(2))))
                {
                    logger.Log("Ru07sXoUS-e8=~kHZ+2+");
                    Collection.Get(58).Deactivate();
                    logger.Log("vfL(?~Q?5ULR#4[}iOSU");
                    Collection.Get(260).Deactivate();
                    logger.Log("T3qxqs7[r7YY~z]Qy-/I");
                    ((dynamic)Collection.Get(365)).Play();
                }

                logger.Log("pH?^UswQbhG;PEFNs9yJ");
                // The comparison goes through VCompare on a dynamic value, so tsel.Value is
                // matched against 2 at runtime rather than by its static type.
                if (VCompare.NotEmpty(VCompare.Equals((dynamic)tsel.Value, 2)))
                {
                    logger.Log("2v_[P+ovCQB;1;WcNDla");
                    if (VCompare.NotEmpty(((dynamic)Collection.Get(362)).IsContainObject(Collection.Get(2))))
                    {
                        logger.Log(":zXP6Q8Br4%=f}vD7flO");
                        Collection.Get(58).Deactivate();
                        logger.Log("gP~anZM{_S8;l._B:5w/");
                        Collection.Get(362).Deactivate();
                        logger.Log("-:Ddb.Dc?3?.*#iR@Vz8");
                        ((dynamic)Collection.Get(368)).Play();
                    }
                }

                logger.Log("=Gu;drEivwGqlbd)9:-h");
                if (VCompare.NotEmpty(((dynamic)Collection.Get(323)).IsContainObject(Collection.Get(2))))
                {
                    logger.Log("tGu1Tq9n--$L]rC*zy_F");
                    Collection.Get(58).Deactivate();
                    logger.Log("P/fhgi]4bO`45HU@i`ii");
                    Collection.Get(323).Deactivate();
                    logger.Log("iudrcoF^mdmLuSvnhGAg");
                    ((dynamic)Collection.Get(369)).Play();
                }

                logger.Log("65-BmHWt8P12E@Wq.!V~");
                if (VCompare.NotEmpty(((dynamic)Collection.Get(371)).IsContainObject(Collection.Get(2))))
                {
                    logger.Log("0h_,qz^d8Z_N:[MM1d81");
                    Collection.Get(58).Deactivate();
                    logger.Log("r+?NZvYQyGm1y}d0K[v=");
                    Collection.Get(371).Deactivate();
                    logger.Log("[G_=a.gKCK:7}gN!n;T1");
                    ((dynamic)Collection.Get(372)).Play();
                }

                // Yielding null waits one frame before the next pass, which keeps the endless loop
                // from blocking the frame.
                yield return null;
            }
        }
    }
}
