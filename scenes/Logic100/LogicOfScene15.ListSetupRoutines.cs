/*
 * Three coroutines set scene state: two fill a text list with fixed lines and make one collection
 * object usable and touchable, and the third stores a five-point path. Each one opens a logging
 * scope, logs before every step, applies its assignments in order, closes the scope and decrements
 * the shared runningCoroutinesCounter. All the work runs on the first MoveNext, before the single
 * yield, so a caller that polls the counter sees the drop as soon as that first step finishes.
 */
using System.Collections;
using System.Collections.Generic;

namespace Varwin
{
    public partial class LogicOfScene15 : SceneLogic
    {
        private sealed partial class ListSetupRoutines
        {
            /// <summary>
            /// Fills Pifagor_7 and enables interaction on collection object 53.
            /// </summary>
            internal IEnumerator SetUpFactsPanel()
            {
                // The scope must be closed by the ExitScope call at the end, which these steps
                // reach only if none of them throws.
                IBlocklyLogger logger = BlocklyLogger.EnterScope(".=PN_uB{pSJ,O)`WGFd3");
                logger.Log("#8+W4-FHPiUlK(1K$#_)");

                logger.Log("Q}%5w]XaGJiZ_@5|-{!h");
                // The list holds eight entries, seven text lines then an empty string, and
                // replaces any earlier list instead of adding to it.
                logic.Pifagor_7.Value = new List<object>{
                "Пифагор считал, что в основе любой вещи лежит число, и изучить мир ",
                "– значит изучить управляющие им числа.",
                "Он был великим математиком и создал одну из самых известных теорем:",
                "квадрат гипотенузы равен сумме квадратов катетов.",
                "Считается, что сам Пифагор не доказывал эту теорему, он лишь передал людям знание. ",
                "И вполне успешно! ",
                "На данный момент в современном научном мире существует уже более 300 доказательств теоремы Пифагора, которая приняла основополагающее значение для геометрии.",
                ""
                };
                // Cast to dynamic, so the property name is bound at runtime; if object 2 has no
                // such member, the exception leaves the coroutine before the scope is closed and
                // the counter is decremented.
                logger.Log("I@Ca`I2?X!=r^@n?}B#(");
                ((dynamic)(logic.Collection.Get(2))).PointerSettings_0_PointerLenght = 20;
                // Usable and touchable are set through two separate setters on the same behaviour,
                // and each lookup fetches the behaviour again.
                logger.Log("VA#.Y$)rZllrAXT.`Ri?");
                ((dynamic)(logic.Collection.Get(53).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>())).UsingSetter = Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour.Using.Usable;
                logger.Log("=~QIA;g,VpjU]g%Y%OhJ");
                ((dynamic)(logic.Collection.Get(53).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>())).TouchingSetter = Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour.Touching.Touchable;

                BlocklyLogger.ExitScope(logger);
                // Decremented before the yield, so the count already reflects completion when the
                // first step returns.
                runningCoroutinesCounter--;
                yield return null;
            }

            /// <summary>
            /// Does the same as SetUpFactsPanel but fills Pifagor_4_tekst and targets object 31.
            /// </summary>
            internal IEnumerator SetUpBiographyPanel()
            {
                IBlocklyLogger logger = BlocklyLogger.EnterScope("QN-]ylD+#.m@s5LKY+Dn");
                logger.Log("_@sNUO6g*FgPg||s|;*t");

                logger.Log("@hMvlCHp{nJb*W5;D$J[");
                // Seven entries: six text lines followed by an empty string.
                logic.Pifagor_4_tekst.Value = new List<object>{
                // Пифагор Самосский
                "Пифагор Самосский",
                // - великий античный ученый, оказавший существенное влияние на развитие  математики, астрономии,
                "- великий античный ученый, оказавший существенное влияние на развитие  математики, астрономии,",
                // и философии, создатель философской школы пифагорейцев.
                "и философии, создатель философской школы пифагорейцев.",
                // О жизни Пифагора до наших дней дошло мало информации,
                "О жизни Пифагора до наших дней дошло мало информации,",
                // а некоторые источники писались  спустя сотни лет после смерти Пифагора и подают противоречивые факты.
                "а некоторые источники писались  спустя сотни лет после смерти Пифагора и подают противоречивые факты.",
                // С некоторой осторожностью и скептицизмом жизнь и  достижения великого мыслителя  можно восстановить
                "С некоторой осторожностью и скептицизмом жизнь и  достижения великого мыслителя  можно восстановить",
                ""};
                logger.Log("7)pxwCtG7iax.mUB;4bB");
                ((dynamic)(logic.Collection.Get(2))).PointerSettings_0_PointerLenght = 20;
                logger.Log("4ULw((*NG68aCgSA^Ts4");
                ((dynamic)(logic.Collection.Get(31).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>())).UsingSetter = Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour.Using.Usable;
                logger.Log(",gu5-}t)+7G+srsD]a_O");
                ((dynamic)(logic.Collection.Get(31).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>())).TouchingSetter = Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour.Touching.Touchable;

                BlocklyLogger.ExitScope(logger);
                runningCoroutinesCounter--;
                yield return null;
            }

            /// <summary>
            /// Builds a path for the ball from five point values, without calling into the
            /// collection.
            /// </summary>
            internal IEnumerator BuildBallPathAlongCylinders()
            {
                IBlocklyLogger logger = BlocklyLogger.EnterScope("x_MDw#.H}u.%Br^^5zp;");
                logger.Log(".Io1qU[k4|gAxcD0#xFA");

                logger.Log("iJg?T#[Ir+GevHf[W#1u");
                // The order of adding sets the path order, running from point 1 through point 5.
                List<object> pathOfDrag = new List<object>();
                pathOfDrag.Add(logic.Tochka_shar_1.Value);
                pathOfDrag.Add(logic.Tochka_shar_2.Value);
                pathOfDrag.Add(logic.Tochka_shar_3.Value);
                pathOfDrag.Add(logic.Tochka_shar_4.Value);
                pathOfDrag.Add(logic.Tochka_shar_5.Value);
                // Assigns the new list itself, so later changes to pathOfDrag would also show
                // through dvizhenie_shara_po_tsilindram.
                logic.dvizhenie_shara_po_tsilindram.Value = pathOfDrag;

                BlocklyLogger.ExitScope(logger);
                runningCoroutinesCounter--;
                yield return null;
            }
        }
    }
}
