/*
 * A coroutine zeroes SchetIgroka1 and SchyotIgroka2, awaits showing each on a scene object, then
 * sets ProizvedenoVistrelov to 1. It then pairs spisokPatronov with tochkiRaspolozheniyaPatronov
 * by index, freezing each item's physics and moving it to its point. Last, it sets SilaVistrela to
 * 20 and shows it. Every step is logged inside one logger scope, which is closed before the final
 * yield.
 */
using System;
using System.Collections;
using Varwin;
using Varwin.Core.Behaviours;
using Varwin.Core.Behaviours.ConstructorLib;

namespace Varwin
{
    public partial class LogicOfScene6 : SceneLogic
    {
        private IEnumerator KonetsIgri()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("o6K|*sy,.]*i9|4|3x5y");
            logger.Log("w;NDjcWc?M-MNi0!.1.M");
            SchetIgroka1.Value = 0;
            logger.Log("W6M9jL59J|%x{`v0^Ery");
            SchyotIgroka2.Value = 0;
            logger.Log("-hb/4#jZxf*5g/@7zW9h");
            // Awaiting the nested coroutine makes each text update finish before the next step
            // starts.
            yield return this.StartCoroutine(Collection.Get(20).Text(SchetIgroka1.Value));
            logger.Log("8JQo=*;[5-E:N605f2m/");
            yield return this.StartCoroutine(Collection.Get(77).Text(SchyotIgroka2.Value));
            logger.Log("|i6F[J@6BW4!`u!=~|EG");
            ProizvedenoVistrelov.Value = 1;
            logger.Log("q*{e2iQ^~rKB.V+hD.M^");
            // The count comes from the points list, not the item list. With 3 points, delta stays
            // 1 and j runs 1, 2, 3, reaching indices 0 to 2.
            int i = 1;
            dynamic patrons_count = tochkiRaspolozheniyaPatronov.Value.Count;
            int delta = Math.Abs(1);
            if (i > patrons_count)
            {
                delta = -delta;
            }
            int j = i;
            while (delta < 0 ? j >= patrons_count : j <= patrons_count)
            {
                logger.Log("w2|f!j`4-HsLU}f:?ql1");
                // Gravity off, kinematic on and obstacle off keep physics from pushing the item
                // away from the position set below.
                VList.GetItem(spisokPatronov.Value, j - 1, false).GetBehaviour<PhysicsBehaviour>().GravitySetter = PhysicsBehaviour.Gravity.Disabled;
                logger.Log("UX%;z|Q979QBi1.GOpwz");
                VList.GetItem(spisokPatronov.Value, j - 1, false).GetBehaviour<PhysicsBehaviour>().KinematicSetter = PhysicsBehaviour.Kinematic.Enabled;
                logger.Log("UkdL;wQDAp-lF(P~!4A;");
                VList.GetItem(spisokPatronov.Value, j - 1, false).GetBehaviour<PhysicsBehaviour>().ObstacleSetter = PhysicsBehaviour.Obstacle.Disabled;
                logger.Log("5YlvuM59ejGFp4SRX^^S");
                // Item j-1 takes the current position of point j-1, so spisokPatronov needs at
                // least as many entries as there are points.
                VList.GetItem(spisokPatronov.Value, j - 1, false).GetBehaviour<MotionBehaviour>().SetPosition(VList.GetItem(tochkiRaspolozheniyaPatronov.Value, j - 1, false).GetBehaviour<MotionBehaviour>().Position);
                j += delta;
            }
            logger.Log("`[jIs2:_t=Paipf!Nv%F");
            SilaVistrela.Value = 20;
            logger.Log("nj?HABYlv8_w+#jSbdV^");
            yield return this.StartCoroutine(Collection.Get(51).Text(SilaVistrela.Value));
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }
    }
}
