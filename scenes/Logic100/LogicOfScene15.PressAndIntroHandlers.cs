/*
 * Timed scene sequences, each run as a Unity coroutine that drives scene objects fetched by
 * numeric id from Collection. Every handler opens a BlocklyLogger scope, logs before each step and
 * closes that scope with the same logger after its last step, so the scope spans all of its waits.
 * Yielding StartCoroutine makes a handler wait until a nested motion or press coroutine finishes
 * before it goes on. Member calls made through dynamic are bound at run time, so a missing method
 * fails only when that step runs.
 */
using Varwin;
using System.Collections;
using UnityEngine;
using Varwin.Core.Behaviours;
using Varwin.Core.Behaviours.ConstructorLib;

namespace Varwin
{
    public partial class LogicOfScene15 : SceneLogic
    {

        private IEnumerator ButtonPressedHandler2(Wrapper sender)
        {
            IBlocklyLogger currentLogger = BlocklyLogger.EnterScope("XntLe8C)[8`U1sFoyqH.");
            currentLogger.Log("^LKw5a}`puj{SZJD/+o!");
            // The teleport below runs only after this movement coroutine has finished and the
            // three-second real-time pause has passed.
            yield return StartCoroutine(((dynamic)Collection.Get(108).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(111), 4));
            currentLogger.Log("%`2;I;yp{-C})Ah2#1hy");
            // WaitForSecondsRealtime ignores Time.timeScale, so the pause still lasts three
            // seconds if scene time is slowed or paused.
            yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(3));
            currentLogger.Log("aHPK{1Mifx=-+YJx4iTD");
            ((dynamic)Collection.Get(108).GetBehaviour<MotionBehaviour>()).TeleportTo(Collection.Get(113));
            BlocklyLogger.ExitScope(currentLogger);
        }

        private IEnumerator ButtonPressedHandler3(Wrapper sender)
        {
            IBlocklyLogger currentLogger = BlocklyLogger.EnterScope("3_L1OG}+kO$]Ir,2?e?r");
            currentLogger.Log("idile.^2v5XC|EZe(N6~");
            // Each element of the list is shown in turn, with a five-second pause after each one.
            // A list of four items takes about 20 seconds before the press below. An empty list
            // skips the loop, and the press runs at once.
            foreach (var i in Pifagor_4_tekst.Value)
            {
                currentLogger.Log("iB,C3``O;y0_oGMIA$sH");
                ((dynamic)Collection.Get(30)).SetTextBlockly(i);
                currentLogger.Log("hv;I7rGK)U3{_;^ZWBeQ");
                yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(5));
            }
            currentLogger.Log("u@qw~V2:DfAxoNY[1N_D");
            // The handler waits for the pressing of object 31 to complete before closing its
            // logger scope.
            yield return StartCoroutine(((dynamic)Collection.Get(31)).Press());
            BlocklyLogger.ExitScope(currentLogger);
        }

        private IEnumerator ButtonPressedHandler4(Wrapper sender)
        {
            IBlocklyLogger currentLogger = BlocklyLogger.EnterScope("/pN=9WZ!KU{)OIKD2Mc0");
            currentLogger.Log("0p^q)PT/(i?KC1fhF%7h");
            // This works like ButtonPressedHandler3, but it writes to object 51, pauses three
            // seconds per item and ends by pressing object 53.
            foreach (var i in Pifagor_7.Value)
            {
                currentLogger.Log("^S|00xzQQW2?aoH(qQ55");
                ((dynamic)Collection.Get(51)).SetTextBlockly(i);
                currentLogger.Log("CkbbXh@a{p=OS(D}snw1");
                yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(3));
            }
            currentLogger.Log("Em.s}pZrmC0o65+{+{A`");
            yield return StartCoroutine(((dynamic)Collection.Get(53)).Press());
            BlocklyLogger.ExitScope(currentLogger);
        }

        private IEnumerator OnObjectUsedHandler1(object hand, Wrapper sender)
        {
            IBlocklyLogger currentLogger = BlocklyLogger.EnterScope("4H?CeAOLtlw*Tyg4cYO+");
            currentLogger.Log("`H~%_Wu}cwJkW1t2R^hu");
            // Object 11 stays deactivated for the whole sequence. It is activated again only after
            // the final pause.
            Collection.Get(11).Deactivate();
            currentLogger.Log("H]tQ%,M_q|74qO#1gj7$");
            ((dynamic)Collection.Get(14)).SetTextBlockly("Теорема Пифагора");
            currentLogger.Log("eFl%{`(#Y$A1AA@jPG|1");
            yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
            currentLogger.Log("%+`qxq=4Mu78`(*:g9.Z");
            ((dynamic)Collection.Get(14)).SetTextBlockly("Одна из основополагающих теорем Евклидовой геометрии");
            currentLogger.Log("pHSt;JF4[5YMDAPPbs50");
            ((dynamic)Collection.Get(14)).SetTextBlockly("устанавливающая соотношения между сторонами ПРЯМОУГОЛЬНОГО ТРЕУГОЛЬИКА");
            currentLogger.Log("v?J^+_1%:wz{`:jE@3s;");
            yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(2));
            currentLogger.Log("icdPnM6oj*a]0!deMRg5");
            ((dynamic)Collection.Get(14)).SetTextBlockly("По мнению историка математики Морица Кантора в Древнем Египте во времена царя Аменемхета ");
            currentLogger.Log("FysX?yN6w-:;f*tS?(y5");
            yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(2));
            currentLogger.Log("~S^552U=-xxfTLEh5DJc");
            ((dynamic)Collection.Get(14)).SetTextBlockly("было известно о прямоугольном треугольнике  со сторонами 3,4,5");
            currentLogger.Log("LAe|uAWo)o3@34ZE8Y;v");
            // The teleport below happens only after this movement coroutine has finished, because
            // the coroutine is yielded on.
            yield return StartCoroutine(((dynamic)Collection.Get(18).GetBehaviour<MotionBehaviour>()).MoveByAxisAtDistance(MotionBehaviour.Axis.x, 1, 3));
            currentLogger.Log("!w+E)oJ9(2N7$fA@H7=r");
            ((dynamic)Collection.Get(18).GetBehaviour<MotionBehaviour>()).TeleportTo(Collection.Get(20));
            currentLogger.Log("tn*qwC7%#M5$A:9%_@,7");
            yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
            currentLogger.Log("Ta`Yb4zT+[g`(~:LgT]=");
            // Reactivating object 11 here is the last action, so it follows every caption change,
            // the move and the teleport.
            Collection.Get(11).Activate();
            BlocklyLogger.ExitScope(currentLogger);
        }
    }
}
