/*
 * Holds coroutines that run a scripted scene sequence and start rotations on scene objects.
 * GuideTour moves a bot, has it speak each entry of Erika.Value with a pause between them, then
 * deactivates it and turns object 2 toward object 177. The other coroutines each take the
 * RotateBehaviour of one object and start it spinning about its own Y axis, orbiting another
 * object's Y axis, or both. Every coroutine opens a logger scope, logs before each step, closes
 * the scope and yields null once at the end.
 */
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414
using System;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using System.Linq.Expressions;
using System.Dynamic;
using System.Collections.Generic;
using Varwin;
using Varwin.PublicAPI;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = System.Random;
using Varwin.Core.Behaviours.ConstructorLib;
namespace Varwin
{
    public partial class LogicOfScene15 : Varwin.SceneLogic
    {
        /// <summary>
        /// Returns a new list holding value n times, with n read dynamically as both the starting
        /// capacity and the loop bound. For example, value "a" and n 3 give ["a","a","a"]. An n of
        /// zero gives an empty list, and a negative n throws in the capacity constructor.
        /// </summary>
        private System.Func<object, object, System.Collections.Generic.List<object>> lists_repeat = (object value, object n) => {
            var __list = new System.Collections.Generic.List<object>((dynamic)n);
            var __i = 0;
            while (__i < (dynamic)n)
            {
                __list.Add((dynamic)value);
                __i++;
            }
            return __list;
        };
        /// <summary>
        /// Only forwards to the SceneLogic base constructor and adds no setup of its own.
        /// </summary>
        public LogicOfScene15()
			: base()
		{
		}

        /// <summary>
        /// The bot calls run one after another with no yield between them, so the walk, the
        /// five-meter move and the distance setting are all issued within a single frame.
        /// </summary>
        System.Collections.IEnumerator GuideTour()
        {
            Varwin.IBlocklyLogger logger = Varwin.BlocklyLogger.EnterScope("m8,DbVbx*o;N6Pzz*ApV");

            logger.Log("O^?*Nz,UiSK}=xMRh?i?");
            logger.Log("Mc[u%viE2eA[g(02.8%}");
            ((dynamic)Collection.Get(3)).VarwinBot_bdf38dd8_MoveTowardsObject(DynamicValueDictionary.Get("Varwin.Public.VarwinBot.MovementPace.Walk"), Collection.Get(2));

            logger.Log("5+_4As.-#10=PA:[h=LM");
            ((dynamic)Collection.Get(3)).VarwinBot_bdf38dd8_MoveForMeters(DynamicValueDictionary.Get("Varwin.Public.VarwinBot.MovementDirection.Forward"), DynamicValueDictionary.Get("Varwin.Public.VarwinBot.MovementPace.Walk"), 5);

            logger.Log("5-F+Xce1]3wxI:_tkS#X");
            ((dynamic)Collection.Get(3)).VarwinBot_bdf38dd8_SetMinObjectDistance(2);

            logger.Log("DG/j:8qT$9BVBio6][:Y");
            // Each entry adds a five-second wait, so three entries give fifteen seconds before
            // deactivation. WaitForSecondsRealtime ignores Time.timeScale, so the pauses keep
            // running even if game time is slowed or paused.
            foreach (var i in Erika.Value)
            {
                logger.Log("Or5BVmwK}tJeR!Uo:q*2");
                ((dynamic)Collection.Get(3)).VarwinBot_bdf38dd8_SayTextWith("Эрика", i);
                logger.Log("+~yH6L6WfMN1%r;A;;eH");
                yield return new UnityEngine.WaitForSecondsRealtime(DynamicCast.ConvertToFloat(5));
            }

            logger.Log(".`,_7uWNS=6_Vxj8~SYk");
            // The bot is deactivated only after the whole speech loop has finished.
            Collection.Get(3).Deactivate();
            logger.Log("E4$(SI`T[J,9Ki8u*=A_");
            ((dynamic)Collection.Get(2)).RotateTo(DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.RotationTypes.ToObject"), Collection.Get(177));


            // ExitScope comes before the final yield so that the scope opened at the start is
            // closed on this path.
            Varwin.BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        /// <summary>
        /// Starts object 26 spinning about its own Y axis at speed 15, then yields once and ends
        /// without waiting on the rotation.
        /// </summary>
        System.Collections.IEnumerator SpinObject26()
        {
            Varwin.IBlocklyLogger logger = Varwin.BlocklyLogger.EnterScope("QgslYL%9PBv3Ia2^Nk{6");

            logger.Log("2Ggl$@l,O7$=sTBqQ@13");
            ((dynamic)Collection.Get(26).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour>()).RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Y, 15);

            Varwin.BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        /// <summary>
        /// Starts object 26 orbiting object 25's Y axis at speed 3.
        /// </summary>
        System.Collections.IEnumerator OrbitObject26()
        {
            Varwin.IBlocklyLogger logger = Varwin.BlocklyLogger.EnterScope("~9p-9!U(,_i3=6A{*?^V");

            logger.Log("RM~wL6avQNAp:*6Nd/w*");
            ((dynamic)Collection.Get(26).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour>()).RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(25), 3);

            Varwin.BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        /// <summary>
        /// Starts a slow self spin at speed 2 and then an orbit around object 67 at speed 30, in
        /// that order, on the same behaviour.
        /// </summary>
        System.Collections.IEnumerator SpinAndOrbitObject66()
        {
            Varwin.IBlocklyLogger logger = Varwin.BlocklyLogger.EnterScope("vH%.xcF7=e}oQBR!12-]");

            logger.Log("knJ_VPHNl._h|Z~a9WIO");
            ((dynamic)Collection.Get(66).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour>()).RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Y, 2);

            logger.Log("ZZ]-f-~k0I4+G/J.*T_j");
            ((dynamic)Collection.Get(66).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour>()).RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(67), 30);

            Varwin.BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        /// <summary>
        /// Object 59 gets a self spin at speed 15 and an orbit around object 55 at speed 3.
        /// </summary>
        System.Collections.IEnumerator SpinAndOrbitObject59()
        {
            Varwin.IBlocklyLogger logger = Varwin.BlocklyLogger.EnterScope("}FF%gsE^:d_HA0+M#,sP");

            logger.Log("o3.%EOqH@+Uoj]%|Q5{`");
            ((dynamic)Collection.Get(59).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour>()).RotateAroundAxisWithSpeed(RotateBehaviour.Axis.Y, 15);

            logger.Log("#|jx!Hj|m-55;7UzUJ6#");
            ((dynamic)Collection.Get(59).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour>()).RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(55), 3);

            Varwin.BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        /// <summary>
        /// Sets only an orbit around object 65 at speed 5 and no spin of its own.
        /// </summary>
        System.Collections.IEnumerator OrbitObject62()
        {
            Varwin.IBlocklyLogger logger = Varwin.BlocklyLogger.EnterScope("yPg8C.3YhhR`/zZb6Lw;");

            logger.Log("zv[+]~h^Aa9[x^)k$C%b");
            ((dynamic)Collection.Get(62).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour>()).RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(65), 5);

            Varwin.BlocklyLogger.ExitScope(logger);
            yield return null;
        }
    }
};
#pragma warning restore 162
#pragma warning restore 219
#pragma warning restore 414
