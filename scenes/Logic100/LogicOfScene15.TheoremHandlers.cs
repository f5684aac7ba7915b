/*
 * Three coroutine handlers drive scene objects fetched from Collection by number, and each one
 * opens a logger scope at the start and exits it at the end. One compares a computed square root
 * with a value and, only on a match, recolors one object and sets text on another. One hides an
 * object while it shows timed text on another, then clears the text and shows the object again.
 * One loads a video object and waits for its playback coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Public;

namespace Varwin
{
    public partial class LogicOfScene15 : SceneLogic
    {
        private IEnumerator OnObjectUsedHandler7(object hand, Varwin.Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("CjyW]Sk?.`r0Tv=Tc{5;");
            logger.Log(")-ZQVXPj]T{.(?ojr8Ac");
            // The square root of a.Value squared plus b.Value squared is compared with c.Value.
            // For example, 3, 4 and 5 give 9 + 16 = 25, and the square root is 5, so the branch
            // runs; any mismatch skips it silently.
            if (VCompare.NotEmpty(VCompare.Equals(VMath.Sqrt(VMath.Sum(VMath.Pow(a.Value, 2), VMath.Pow(b.Value, 2))), c.Value)))
            {
                logger.Log("WTGmnYSn@Q:YmNZ]`4+9");
                ((dynamic)Collection.Get(88).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.VisualizationBehaviour>()).ChangeObjectColor(new Color(0.1f, 0.8f, 0.99f, 1f));
                logger.Log("i]!5L_b[z%Mr+3FgMfuc");
                ((dynamic)Collection.Get(96)).SetTextBlockly(VString.Concat(new object[] { "Корень квадратный из суммы квадратов", Environment.NewLine, "трех и четырех равен 5" }));
            }
            BlocklyLogger.ExitScope(logger);
            yield break;
        }
        private IEnumerator OnObjectUsedHandler8(object hand, Varwin.Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("}7#9bdxfKNhnWi_:AhYq");
            logger.Log("3c=wh./NWuW3c`ze7E00");
            // Object 105 stays inactive for the whole sequence, 1 + 2 + 2 + 2 = 7 real seconds,
            // and is activated again only after the text is cleared.
            Collection.Get(105).Deactivate();
            logger.Log("mb%ipYNNQ+;Qi7l|S{JB");
            ((dynamic)Collection.Get(107)).SetTextBlockly("Обратное утверждение");
            logger.Log("KFQK{ioHe%!Q0JZ;lPy)");
            // The realtime waits ignore Time.timeScale, so slowing or pausing game time does not
            // stretch the sequence.
            yield return new UnityEngine.WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
            logger.Log(":.vHW@5P0?G!cl@${+(6");
            ((dynamic)Collection.Get(107)).SetTextBlockly("Если квадрат одной стороны треугольника ");
            logger.Log("oxfE=L~Fm@[8Se(,g?_m");
            yield return new UnityEngine.WaitForSecondsRealtime(DynamicCast.ConvertToFloat(2));
            logger.Log(")xS_#h^e4!xX+:^CF}C8");
            ((dynamic)Collection.Get(107)).SetTextBlockly("равен сумме квадратов двух других сторон, ");
            logger.Log("7ZR$j`d]3,?D]?k-c-t]");
            yield return new UnityEngine.WaitForSecondsRealtime(DynamicCast.ConvertToFloat(2));
            logger.Log("}h^9k)0TMT4fpI=g2{Oa");
            ((dynamic)Collection.Get(107)).SetTextBlockly("то треугольник является прямоугольным.");
            logger.Log("RyTKU@uCBk[/PvV4ikof");
            yield return new UnityEngine.WaitForSecondsRealtime(DynamicCast.ConvertToFloat(2));
            logger.Log("=5z3jSJr:Mt!6nB5sf+^");
            ((dynamic)Collection.Get(107)).SetTextBlockly("");
            logger.Log("`:Dfdh-^+@w.yat0O8`l");
            Collection.Get(105).Activate();
            BlocklyLogger.ExitScope(logger);
        }
        private IEnumerator OnObjectUsedHandler9(object hand, Varwin.Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("Oa)jMq{j]bdgYD0If^yq");
            logger.Log("6Qo#AGS.$R*o*)aZE@Il");
            ((dynamic)Collection.Get(121)).LoadVideo();
            logger.Log("y/PF[3BW5!$Phs:ZdFc(");
            // Yielding the nested coroutine delays ExitScope until LoadAndPlay has finished.
            yield return StartCoroutine(((dynamic)Collection.Get(121)).LoadAndPlay());
            BlocklyLogger.ExitScope(logger);
        }
    }
}
