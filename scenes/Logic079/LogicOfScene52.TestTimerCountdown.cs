/*
 * Runs as an endless coroutine: each real-time second it lowers a test timer by one and shows the
 * value on scene object 33, or hides that object.
 */
namespace Varwin
{
    public partial class LogicOfScene52 : SceneLogic
    {
    System.Collections.Generic.IEnumerator<object> CountDownTestTimer()
    {
        IBlocklyLogger _b_logger = BlocklyLogger.EnterScope("aRl_,,JG=LM8[%(L~kq/");
        _b_logger.Log(";0SE1}eeq!c@kH6x_fZ[");
        while (true)
        {
            // Realtime waiting ignores Time.timeScale, so ticks continue while the game is slowed
            // or paused.
            yield return new UnityEngine.WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
            _b_logger.Log("sOe:Ze9L0E%]r(lNv1KY");
            // The flag is compared with the boolean (Vremya_testa > 0): flag true and Vremya_testa
            // 5 gives a match.
            if (VCompare.NotEmpty(VCompare.Equals(Taimer_zapushchen.Value, VCompare.NotEmpty(true) && VCompare.NotEmpty(VCompare.Greater(Vremya_testa.Value, 0)))))
            {
                _b_logger.Log("ON_+Uv}#=THR,.mMpM;#");
                // Adding -1 counts down, e.g. 10 becomes 9.
                Taimer_test.Value = VMath.Sum(Taimer_test.Value, -1);
                _b_logger.Log("4jyAR5m,5Q=H7(Q;7g5~");
                Collection.Get(33).SetTextBlockly(VString.Concat("Время", System.Environment.NewLine, Taimer_test.Value));
            }
            else if (VCompare.NotEmpty(VCompare.Equals(Taimer_zapushchen.Value, VCompare.NotEmpty(true) && VCompare.NotEmpty(VCompare.Less(Vremya_testa.Value, 0)))))
            {
                _b_logger.Log("NT$9wb[Stb9|8q$bSJ(f");
                // Reached when the first test fails and the flag equals (Vremya_testa < 0).
                Collection.Get(33).Deactivate();
            }
        }
    }
    }
}
