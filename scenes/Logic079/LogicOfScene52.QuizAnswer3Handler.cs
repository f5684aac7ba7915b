/*
 * Runs as a coroutine that checks which answer field holds the question 3 text, writes feedback to
 * object 193, then loads question 4 and its answer labels onto objects 179 to 190, all inside one
 * logger scope.
 */
namespace Varwin
{
    public partial class LogicOfScene52 : SceneLogic
    {
        System.Collections.IEnumerator OnObjectUsedHandler5(object hand, Wrapper sender) {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("vh*i*mL+nbTiKRi$;3sL");
            logger.Log("(!%cr?R0^IR}:sQ73I$n");
            // Feedback depends on which answer field holds the question 3 text, and a match in
            // otvet_2 alone gives the positive message.
            if (VCompare.NotEmpty(VCompare.Equals("Вопрос 3. Найдите гипотенузу прямоугольного треугольника, катеты которого равны 8 и 15 ", otvet_2.Value))) {
                logger.Log("WtPaW_xFmPw:AnXVX!dP");
                Collection.Get(193).SetTextBlockly("отлично");
            } else {
                // The restart message is shown only when otvet_1 and otvet_3 both match; otherwise
                // object 193 keeps its text.
                if (VCompare.NotEmpty(VCompare.NotEmpty(VCompare.Equals("Вопрос 3. Найдите гипотенузу прямоугольного треугольника, катеты которого равны 8 и 15 ", otvet_1.Value)) && VCompare.NotEmpty(VCompare.Equals("Вопрос 3. Найдите гипотенузу прямоугольного треугольника, катеты которого равны 8 и 15 ", otvet_3.Value)))) {
                    logger.Log("/ZV;*?gn=WDH?/qx#~0p");
                    Collection.Get(193).SetTextBlockly("начни заново");
                }
            }
            logger.Log("27z{GW3I{l~})Nu0LGUI");
            // This runs whichever branch ran above, so object 193 ends showing this text in every
            // case.
            Collection.Get(193).SetTextBlockly("отлично");
            logger.Log("kUi!}KR{`%w:CqjE(5|Z");
            Collection.Get(179).SetTextBlockly("Вопрос  4. Какое географическое прозвище у Пифагора");
            logger.Log("Tdj,KrZ(dNHh*51!7jKT");
            // Object 190 is activated before its label is set, and it gets the option marked with
            // a plus.
            Collection.Get(190).Activate();
            logger.Log("B+ZKq$yOV;{#1V?bV+J6");
            Collection.Get(180).SetTextBlockly("Каприйский");
            logger.Log(",UqhJGE4v,+*BJlc[)Tv");
            Collection.Get(182).SetTextBlockly("Критский");
            logger.Log("X9m|+qW-s6mwSMrdZ9f;");
            Collection.Get(184).SetTextBlockly("Саприйский");
            logger.Log("hGw~QuPhq5VA__GR*gS3");
            Collection.Get(190).SetTextBlockly("Самосский +");
            // The scope is closed before yield break, so the coroutine finishes on its first step.
            BlocklyLogger.ExitScope(logger);
            yield break;
        }
    }
}
