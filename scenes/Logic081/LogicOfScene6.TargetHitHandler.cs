/*
 * Coroutine run when something collides with the sender: if the other object passes a check
 * against spisokPatronov, it adds one point to the score chosen by the parity of ochered, shows
 * that score, and moves and plays object 206 at object 11's position. If either score has reached
 * 10, it waits for KonetsIgri and then shows a colored end message.
 */
using System.Collections;
using UnityEngine;

namespace Varwin
{
    public partial class LogicOfScene6 : SceneLogic
    {
        private IEnumerator CollisionEnterHandler1(Wrapper other, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("gvhYX1ANPFH2ULuc.B(x");
            logger.Log("FX,tO:G$|@jiW_(R2v_5");
            // All scoring is skipped unless the index of other in spisokPatronov.Value is
            // something other than 0.
            if (VCompare.NotEmpty(VCompare.NotEquals(VList.GetItemIndexOf(spisokPatronov.Value, other), 0)))
            {
                logger.Log("xzEssQR3}#3@+VGu1[#h");
                ((dynamic)Collection.Get(73)).TurnOff();
                logger.Log("9}}{|4L)#n.EFt@U51(1");
                // Parity of ochered picks the player: an ochered of 3 raises SchetIgroka1 (4
                // becomes 5), while an ochered of 4 raises SchyotIgroka2.
                if (VCompare.NotEmpty(VMath.IsOdd(ochered.Value)))
                {
                    logger.Log("gc6dwEIdO(QMw2S%wxFz");
                    SchetIgroka1.Value = VMath.Sum(SchetIgroka1.Value, 1);
                    logger.Log("0Ze*!me,gca,~_Xq8@yr");
                    // Yielding on the text coroutine makes the rest of the handler wait until the
                    // new score has been shown.
                    yield return StartCoroutine(((dynamic)Collection.Get(20)).Text(SchetIgroka1.Value));
                }
                else
                {
                    logger.Log("}T0bk/I-=ya4SME?/1#m");
                    SchyotIgroka2.Value = VMath.Sum(SchyotIgroka2.Value, 1);
                    logger.Log("bQ$2H[GokTv$=POZ7eIk");
                    yield return StartCoroutine(((dynamic)Collection.Get(77)).Text(SchyotIgroka2.Value));
                }
                logger.Log("UhiEPppmvm.C1nN5[$N1");
                Collection.Get(11).Deactivate();
                logger.Log("3~l.-%dZV30i%VXLc^Ua");
                ((dynamic)Collection.Get(208)).Play();
                logger.Log("I.4}cNNU:O*|L)Z;Fq|I");
                ((dynamic)Collection.Get(206).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()).SetPosition(((dynamic)Collection.Get(11).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()).Position);
                logger.Log("3E3%//]HdEPgh7^z;)eA");
                ((dynamic)Collection.Get(206)).Play();
                logger.Log("z4/l:XVdU*y]G{^xSs:S");
                // SchetIgroka1 is tested first, so if both scores are 10 or more, only the red
                // message is shown.
                if (VCompare.NotEmpty(VCompare.GreaterOrEquals(SchetIgroka1.Value, 10)))
                {
                    logger.Log("{j]tgjfm6GBp90CJ2EyW");
                    // The end message is colored and shown only after KonetsIgri finishes.
                    yield return base.StartCoroutine(KonetsIgri());
                    logger.Log("D@t9bqy1Y1~RbF%od0[u");
                    ((dynamic)Collection.Get(35)).TextColorSetter = new Color(1f, 0f, 0f, 1f);
                    logger.Log(")UD5D4ZuWJl!]68:i1-Q");
                    yield return StartCoroutine(((dynamic)Collection.Get(35)).ShowTextWrapper("Победил Красный!"));
                }
                else
                {
                    logger.Log("N,./b[Z:hMjm_o6TOLn8");
                    if (VCompare.NotEmpty(VCompare.GreaterOrEquals(SchyotIgroka2.Value, 10)))
                    {
                        logger.Log("Ug]wj^gCxm=@6~](G4;I");
                        yield return base.StartCoroutine(KonetsIgri());
                        logger.Log("#$ZV`7^J]LkQgxI7uR82");
                        ((dynamic)Collection.Get(35)).TextColorSetter = new Color(0.1f, 0.8f, 0.99f, 1f);
                        logger.Log("5+n;|ls}V+|0QkU^A!v}");
                        yield return StartCoroutine(((dynamic)Collection.Get(35)).ShowTextWrapper("Победил Синий!"));
                    }
                }
            }
            // Reached both when the index check fails and after a scoring pass completes.
            BlocklyLogger.ExitScope(logger);
        }
    }
}
