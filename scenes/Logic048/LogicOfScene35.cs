/*
 * Runs a three-wave addition quiz. Each wave blinks a warning on object 3, sends object 13 toward
 * object 1 and shows a random sum. It writes the sum onto one of the four answer objects and
 * random numbers onto the others, then waits until Semafor goes false. Picking the answer object
 * whose Otveti position equals PravVibor locks the answers and redirects object 13 to object 14 or
 * 16. The zones of objects 19 and 20 reset object 13 and clear Semafor, which ends the wave, while
 * object 13 entering the zone of object 17 loads another scene. PrepareScene fills Otveti, which
 * the answer handlers and the wave loop both read, and Setup attaches every handler and starts the
 * loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;

namespace Varwin
{
    public class LogicOfScene35 : SceneLogic
    {
        #region Public properties



        #endregion


        #region Variables

        /// <summary>
        /// Gate for the wave loop: true keeps its WaitWhile blocked, and only the zone handlers for
        /// objects 19 and 20 set it false.
        /// </summary>
        private LogicVariable Semafor;
        /// <summary>
        /// The four answer objects 5, 7, 9 and 11 in that order, set in PrepareScene; that order
        /// ties each list position to the used handler with the same number.
        /// </summary>
        private LogicVariable Otveti;
        /// <summary>
        /// 1-based position in Otveti of the correct answer, drawn each wave with
        /// VMath.RandomInt(1, 4); each used handler compares it with its own number.
        /// </summary>
        private LogicVariable PravVibor;
        /// <summary>
        /// Task text, reset to empty and rebuilt each wave as Op1, "+", Op2, "=".
        /// </summary>
        private LogicVariable Zadanie;
        /// <summary>
        /// Op1 and Op2 are the two addends, each drawn per wave with VMath.RandomInt(10, 99).
        /// </summary>
        private LogicVariable Op1;
        private LogicVariable Op2;
        /// <summary>
        /// Sum of Op1 and Op2, written onto the answer object at position PravVibor.
        /// </summary>
        private LogicVariable Rez;
        /// <summary>
        /// Holds each distractor drawn with VMath.RandomInt(50, 199) just before it is written to
        /// an answer object.
        /// </summary>
        private LogicVariable Neprav;

        #endregion


        #region Global methods
        
        IEnumerator MetAtakaNachalo()
        {
            // Every method that opens a logger scope closes it with ExitScope at its end, and the
            // Log calls mark each step.
            IBlocklyLogger logger = BlocklyLogger.EnterScope("dwfO08/iTE#4%L#F!-nb");

            logger.Log("B3bPVz8uV~3pg1v,2@|]");

            // Raises Semafor synchronously, because RunMeteorAttacks starts this coroutine just
            // before it builds the task and later waits on the flag.
            Semafor.Value = true as dynamic;

            logger.Log("II:]ekO.RdwEglGg}R1p");

            // Moving object 13 back to object 15 before Activate lets each wave start from the
            // same point, not where the last wave left it.
            Collection.Get(13).GetBehaviour<MotionBehaviour>().TeleportTo(Collection.Get(15) as dynamic);

            logger.Log("NMgI~5Olt,-O%aC89,!E");

            Collection.Get(13).Activate();

            logger.Log("YkeEQ_,;x@;@%35_G8Rv");

            // Speed 4 toward object 1; a correct answer stops this move and starts a faster one.
            yield return StartCoroutine(Collection.Get(13).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(1) as dynamic, 4 as dynamic));

            BlocklyLogger.ExitScope(logger);

            yield return null;
        }

        /// <summary>
        /// Redirects object 13 after a correct answer: it stops the current move and sends the
        /// object at speed 10 to object 14 when NomerTochki is 1, otherwise to object 16.
        /// </summary>
        IEnumerator Otklonenie_meteora(dynamic NomerTochki)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("0$CQvg5{IQxfRyht]*Y)");

            logger.Log("fJ{8/|ez?VZ*i6NO1C,v");

            // Semafor stays true during the redirect, so the wave loop keeps waiting until a zone
            // handler clears it.
            Semafor.Value = true as dynamic;

            logger.Log("dFbccZb0$;)Sa]-MFdl9");

            // Stops the move toward object 1 started in MetAtakaNachalo before the new move is
            // started.
            Collection.Get(13).GetBehaviour<MotionBehaviour>().StopAnyMovement();

            logger.Log("|TACNq8B2.WU,*1YVDF4");

            // Any value other than 1, including the 2 the used handlers can pass, takes the object
            // 16 branch.
            if (VCompare.NotEmpty(VCompare.Equals(NomerTochki, 1)))
            {
                logger.Log("*rF=q{gkMEIT(A]+.h3I");

                yield return StartCoroutine(Collection.Get(13).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(14) as dynamic, 10 as dynamic));
            }
            else
            {
                logger.Log("vU:Kik:5w/%TbvZZA);?");

                yield return StartCoroutine(Collection.Get(13).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(16) as dynamic, 10 as dynamic));
            }

            BlocklyLogger.ExitScope(logger);

            yield return null;
        }

        /// <summary>
        /// Blanks the text of every answer object and turns its use interaction off, so no answer
        /// can be picked between waves; RazreshitOtveti turns only the interaction back on.
        /// </summary>
        IEnumerator OchistitOtveti()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("(oGjpI^uaC$N1y?VAdOc");

            logger.Log("Y4buJlfE1Askqys4B([:");

            // The dynamic cast lets foreach enumerate the List<object> that PrepareScene stores in
            // Otveti.
            foreach (dynamic var_otvet in ((dynamic) Otveti.Value))
            {
                logger.Log("mp}!i@{ukT(Ls5OGNpel");

                var_otvet.SetTextBlockly("");

                logger.Log("YOIw5|zL^ujikA$?yz08");

                var_otvet.GetBehaviour<InteractionBehaviour>().UsingSetter = InteractionBehaviour.Using.Disabled;
            }

            BlocklyLogger.ExitScope(logger);

            yield return null;
        }

        /// <summary>
        /// Enables use on every answer object; the wave loop calls it only after the numbers are
        /// written, so answers become usable once they show values.
        /// </summary>
        IEnumerator RazreshitOtveti()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("|uvr7Zy-4e]:qWfdoLOC");

            logger.Log("@5u0_XxL9V;F,_j^Nl2W");

            foreach (dynamic var_otvet in ((dynamic) Otveti.Value))
            {
                logger.Log("_23NjGqbs4d]c_9_r8UM");

                var_otvet.GetBehaviour<InteractionBehaviour>().UsingSetter = InteractionBehaviour.Using.Enabled;
            }

            BlocklyLogger.ExitScope(logger);

            yield return null;
        }

        /// <summary>
        /// Обработчик изменения переменной Semafor
        /// </summary>
        IEnumerator OnValueChanged__Semafor(dynamic oldValue, dynamic newValue)
        {
            // Each change handler yields once and changes nothing; Setup attaches one per
            // variable.
            yield return true;
        }

        /// <summary>
        /// Обработчик изменения переменной Otveti
        /// </summary>
        IEnumerator OnValueChanged__Otveti(dynamic oldValue, dynamic newValue)
        {
            yield return true;
        }

        /// <summary>
        /// Обработчик изменения переменной PravVibor
        /// </summary>
        IEnumerator OnValueChanged__PravVibor(dynamic oldValue, dynamic newValue)
        {
            yield return true;
        }

        /// <summary>
        /// Обработчик изменения переменной Zadanie
        /// </summary>
        IEnumerator OnValueChanged__Zadanie(dynamic oldValue, dynamic newValue)
        {
            yield return true;
        }

        /// <summary>
        /// Обработчик изменения переменной Op1
        /// </summary>
        IEnumerator OnValueChanged__Op1(dynamic oldValue, dynamic newValue)
        {
            yield return true;
        }

        /// <summary>
        /// Обработчик изменения переменной Op2
        /// </summary>
        IEnumerator OnValueChanged__Op2(dynamic oldValue, dynamic newValue)
        {
            yield return true;
        }

        /// <summary>
        /// Обработчик изменения переменной Rez
        /// </summary>
        IEnumerator OnValueChanged__Rez(dynamic oldValue, dynamic newValue)
        {
            yield return true;
        }

        /// <summary>
        /// Обработчик изменения переменной Neprav
        /// </summary>
        IEnumerator OnValueChanged__Neprav(dynamic oldValue, dynamic newValue)
        {
            yield return true;
        }

        /// <summary>
        /// Handles entry into the zone of object 17. If the entering object is object 13, it stops
        /// the object, plays object 18 and loads another scene after one second.
        /// </summary>
        IEnumerator Zone_0_ObjectEnteredHandler1(Wrapper zoneTarget, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("iUo(H+YV:j$Syof30LBF");

            logger.Log("eP1p8O`xHT7@yyHAk$F,");

            // VCompare.Equals wrapped in NotEmpty is how every branch here tests a value; any
            // other entering object falls through to ExitScope.
            if (VCompare.NotEmpty(VCompare.Equals(zoneTarget, Collection.Get(13))))
            {
                logger.Log("M|]5swGVz/Kmh:3f_hD6");

                Collection.Get(13).GetBehaviour<MotionBehaviour>().StopAnyMovement();

                logger.Log("ruuaQw5aG6g|K9`}P8pp");

                (Collection.Get(18) as dynamic).Play();

                logger.Log("21rsO!ezv~d+H[HV.}lq");

                // WaitForSecondsRealtime ignores Time.timeScale, so the pause lasts one real
                // second.
                yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1 as dynamic));

                logger.Log("x4!:#aXyJS9^ARXdF_{}");

                Scene.Load("4b4af6bf-74dd-45ef-9b9b-b01e79ec75af");
            }

            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Handles entry into the zone of object 19. It stops and deactivates object 13, parks it
        /// at object 15 and clears Semafor so the current wave can end.
        /// </summary>
        IEnumerator Zone_0_ObjectEnteredHandler2(Wrapper zoneTarget, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("rrt+N;qkG3BTasXKcgWT");

            logger.Log("VW`wE~4y;+S_:TBVjlzR");

            Collection.Get(13).GetBehaviour<MotionBehaviour>().StopAnyMovement();

            logger.Log("M-$`TR99Ud(k*#[6JLlS");

            Collection.Get(13).Deactivate();

            logger.Log("dE!.W`5G`+h%_POv7Vh|");

            Collection.Get(13).GetBehaviour<MotionBehaviour>().TeleportTo(Collection.Get(15) as dynamic);

            logger.Log("Q+]G]wAXiKR7G[sgPr5O");

            // Semafor is set false only here and in Zone_0_ObjectEnteredHandler3; every other
            // write sets it true.
            Semafor.Value = false as dynamic;

            BlocklyLogger.ExitScope(logger);

            yield break;
        }

        /// <summary>
        /// Same reset as Zone_0_ObjectEnteredHandler2 for the zone of object 20, so an entry into
        /// either zone ends the wave the same way.
        /// </summary>
        IEnumerator Zone_0_ObjectEnteredHandler3(Wrapper zoneTarget, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("7y,NtG|;?dN9b};rPd,(");

            logger.Log("%LeO+_cqZqjAX:BWggCv");

            Collection.Get(13).GetBehaviour<MotionBehaviour>().StopAnyMovement();

            logger.Log("noOCfmI=aP(CKb|4|Hvs");

            Collection.Get(13).Deactivate();

            logger.Log("E,R9M?PQ6EdTD7:uYz5g");

            Collection.Get(13).GetBehaviour<MotionBehaviour>().TeleportTo(Collection.Get(15) as dynamic);

            logger.Log("2R5}ACh7@j~9s/@_5wJQ");

            Semafor.Value = false as dynamic;

            BlocklyLogger.ExitScope(logger);

            yield break;
        }

        /// <summary>
        /// Handles use of object 5, which is Otveti position 1. If PravVibor is 1, it shows the
        /// success text on object 3, locks all answers and deflects object 13. Otherwise it writes
        /// the rejection text on object 5 only, and that object stays usable.
        /// </summary>
        IEnumerator OnObjectUsedHandler1(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("l3(XUfm`*^5TdIy$joN~");

            logger.Log("XJ;.n+6)DY3+/*kS4/rP");

            if (VCompare.NotEmpty(VCompare.Equals((dynamic) PravVibor.Value, 1)))
            {
                logger.Log("`w3Qlyo+,^X#c7N8O|f+");

                (Collection.Get(3) as dynamic).SetTextBlockly("Ура!!! Метеорит отклонен! Продолжаем полет!");

                logger.Log("cK9VB|/D~iL(6UNCuk(1");

                // Clearing and disabling all four answers before the deflection means no second
                // pick can start while object 13 is redirected.
                yield return StartCoroutine(OchistitOtveti());

                logger.Log(",c_YTJ9M(Hqb(tky#`jt");

                // RandomInt(1, 2) chooses whether Otklonenie_meteora sends object 13 to object 14
                // or to object 16.
                yield return StartCoroutine(Otklonenie_meteora(VMath.RandomInt(1 as dynamic, 2 as dynamic)));
            }
            else
            {
                logger.Log("s0xNMQ79pG,9sx|=TvA)");

                (Collection.Get(5) as dynamic).SetTextBlockly("Нет!!!");
            }

            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Same pattern for object 7 with PravVibor 2; a wrong pick replaces that object's number
        /// with the rejection text.
        /// </summary>
        IEnumerator OnObjectUsedHandler2(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("o:P/4QucZ@ej0k1a/%Cu");

            logger.Log("n05kg/fby=#xqSK*6BX~");

            if (VCompare.NotEmpty(VCompare.Equals((dynamic) PravVibor.Value, 2)))
            {
                logger.Log("sq?9U(r[|E?k4h_Fv%/o");

                (Collection.Get(3) as dynamic).SetTextBlockly("Ура!!! Метеорит отклонен! Продолжаем полет!");

                logger.Log("F96u.7i_40*vaEjLIbJ%");

                yield return StartCoroutine(OchistitOtveti());

                logger.Log("/i9}uD/+7lXe~nbm:Q}x");

                yield return StartCoroutine(Otklonenie_meteora(VMath.RandomInt(1 as dynamic, 2 as dynamic)));
            }
            else
            {
                logger.Log("*3;3mn:OF1!U#7uiXREl");

                (Collection.Get(7) as dynamic).SetTextBlockly("Нет!!!");
            }

            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Same pattern for object 9 and value 3. With PravVibor 3, the loop wrote Rez into list
        /// index 2, which is object 9, so this branch succeeds.
        /// </summary>
        IEnumerator OnObjectUsedHandler3(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("Cg{jw#aPx,nkA:.}4%^Z");

            logger.Log("%R]CyMY?w`r(?8$Vz=,(");

            if (VCompare.NotEmpty(VCompare.Equals((dynamic) PravVibor.Value, 3)))
            {
                logger.Log("o/DVUo4@v9M;qx=DJ3IV");

                (Collection.Get(3) as dynamic).SetTextBlockly("Ура!!! Метеорит отклонен! Продолжаем полет!");

                logger.Log("s3ied*7wF0BT(OVz0N8^");

                yield return StartCoroutine(OchistitOtveti());

                logger.Log("XbrKo)JZFmWOit^irh;6");

                yield return StartCoroutine(Otklonenie_meteora(VMath.RandomInt(1 as dynamic, 2 as dynamic)));
            }
            else
            {
                logger.Log("1L{ct8SUHEn|!-l7*f}Z");

                (Collection.Get(9) as dynamic).SetTextBlockly("Нет!!!");
            }

            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Same pattern for object 11 and value 4, the last position of Otveti.
        /// </summary>
        IEnumerator OnObjectUsedHandler4(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("Eom.jfutUqz;A5UP;Lw$");

            logger.Log("K/Q$(T7H/{Qg(rv[`3Ih");

            if (VCompare.NotEmpty(VCompare.Equals((dynamic) PravVibor.Value, 4)))
            {
                logger.Log("qCm7y%Gq:QivvplawLLj");

                (Collection.Get(3) as dynamic).SetTextBlockly("Ура!!! Метеорит отклонен! Продолжаем полет!");

                logger.Log("Hd_uB)gYlR]V6IZUhpay");

                yield return StartCoroutine(OchistitOtveti());

                logger.Log("okY_h*5!9TTh8skqr?X|");

                yield return StartCoroutine(Otklonenie_meteora(VMath.RandomInt(1 as dynamic, 2 as dynamic)));
            }
            else
            {
                logger.Log("VEd`mu}I^nWU;NRZwCu%");

                (Collection.Get(11) as dynamic).SetTextBlockly("Нет!!!");
            }

            BlocklyLogger.ExitScope(logger);
        }
        #endregion


        #region Overriden methods

        /// <summary>
        /// Runs setup in the local InitializeScene coroutine, yields each frame until that
        /// coroutine reports done through runningCoroutinesCounter, then yields true.
        /// </summary>
        protected override IEnumerator PrepareScene()
        {
            int runningCoroutinesCounter = 0;

            IEnumerator InitializeScene()
            {
                IBlocklyLogger logger = BlocklyLogger.EnterScope("F:M#!lXODH`O:e[v}6{g");

                logger.Log("u_,_~{Z|p.bpHa-JYtK9");

                logger.Log(";g1N:13KmjWDVj4BmD~N");

                // Object 13 starts inactive at object 15, the same state the zone handlers for
                // objects 19 and 20 restore after each wave.
                Collection.Get(13).Deactivate();

                logger.Log("|0O/n`Mw%-jdVC.OE/tQ");

                Collection.Get(13).GetBehaviour<MotionBehaviour>().TeleportTo(Collection.Get(15));

                logger.Log("!%@)LCY?f)1iBBc/cc|4");

                // The order 5, 7, 9, 11 fixes which used handler matches which PravVibor value.
                Otveti.Value = new List<object> { Collection.Get(5), Collection.Get(7), Collection.Get(9), Collection.Get(11) };

                logger.Log("}AmI=Y7mFGSk01XLOS`o");

                Collection.Get(12).GetBehaviour<PhysicsBehaviour>().GravitySetter = PhysicsBehaviour.Gravity.Disabled;

                logger.Log("41L@mc.~FNoi8G/v2T}A");

                // Semafor starts true, so a WaitWhile would block even before MetAtakaNachalo
                // raises it.
                Semafor.Value = true as dynamic;

                logger.Log("/5~,.0+lE9~#+Yp^C+QA");

                // Blanks and locks the answers until the first wave writes numbers and enables
                // them.
                yield return StartCoroutine(OchistitOtveti());

                BlocklyLogger.ExitScope(logger);

                // The decrement comes after every step, including the nested OchistitOtveti, so
                // the loop in PrepareScene exits only after setup is complete.
                runningCoroutinesCounter--;

                yield return null;
            }

            // The counter is raised before StartCoroutine, because Unity runs InitializeScene up
            // to its first yield inside that call.
            runningCoroutinesCounter++;
            StartCoroutine(InitializeScene());

            while (runningCoroutinesCounter > 0)
            {
                yield return null;
            }

            yield return true;
        }

        protected override void OnPlatformModeChangedToVr()
        {
        }

        protected override void OnPlatformModeChangedToDesktop()
        {
        }

        /// <summary>
        /// Attaches the change handlers, starts the wave loop and starts one coroutine per event
        /// subscription.
        /// </summary>
        protected override void Setup()
        {        
            this.Semafor.ValueChanged += OnValueChanged__Semafor;
            this.Otveti.ValueChanged += OnValueChanged__Otveti;
            this.PravVibor.ValueChanged += OnValueChanged__PravVibor;
            this.Zadanie.ValueChanged += OnValueChanged__Zadanie;
            this.Op1.ValueChanged += OnValueChanged__Op1;
            this.Op2.ValueChanged += OnValueChanged__Op2;
            this.Rez.ValueChanged += OnValueChanged__Rez;
            this.Neprav.ValueChanged += OnValueChanged__Neprav;

            StartCoroutine(RunMeteorAttacks());
            // Each Subscribe coroutine makes its AddEventHandler call before its first yield. All
            // seven handlers are therefore attached within this Setup call, before the first wave,
            // which waits three seconds first.
            StartCoroutine(SubscribeZoneHandler1());
            StartCoroutine(SubscribeZoneHandler2());
            StartCoroutine(SubscribeZoneHandler3());
            StartCoroutine(SubscribeUsedHandler1());
            StartCoroutine(SubscribeUsedHandler2());
            StartCoroutine(SubscribeUsedHandler3());
            StartCoroutine(SubscribeUsedHandler4());
        }

        protected override void Events()
        {            
        }    
        #endregion

        /// <summary>
        /// Drives the scene: intro text, a three-second pause, three waves, then loading another
        /// scene. Each wave starts the attack, builds and shows the sum, fills the answers and
        /// blocks until Semafor is false.
        /// </summary>
        IEnumerator RunMeteorAttacks()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("%E4FeuBh!6JJ^lj+s_VY");

            logger.Log("Erm.NE=FHSC.]$NZ:}iP");

            logger.Log(")4tO,mGSJZ@hw7@t0OxC");

            (Collection.Get(3) as dynamic).SetTextBlockly("Вы находитесь на космическом корабле и летите на планету X");

            logger.Log("`/rY~e-2}.QunGKIy^pX");

            yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(3));

            logger.Log("w]nSu2T/;Zj{|[H?)ZoL");

            for (int wave = 0; wave < 3; wave++)
            {
                logger.Log("(0$wXwOI-2=3IW=s@M?B");

                // Three blinks of one second on and one second off give six seconds of warning per
                // wave.
                for (int blink = 0; blink < 3; blink++)
                {
                    logger.Log("Wwuo)hDn)9Oh!{Ti!_Xt");

                    (Collection.Get(3) as dynamic).SetTextBlockly("ВНИМАНИ!!! Метеоритная атака!!!");

                    logger.Log(".A%sfr@JA_9OB!Nlc[JD");

                    yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));

                    logger.Log("REdFf(gf%z:{qcBPIh+F");

                    (Collection.Get(3) as dynamic).SetTextBlockly("");

                    logger.Log("BPHj41g1DwaE4QuG1pu=");

                    yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
                }

                logger.Log("YfPPBtuooTJ?g={GZ/`A");

                (Collection.Get(3) as dynamic).SetTextBlockly("Вычислите координаты отклонения!");

                logger.Log("LoTgH*g|KPlDF9Gnf8pt");

                logger.Log("5|Es5]EfqB9Ox_q7ijpw");

                // Started without yield, so object 13 moves while the task is prepared; its
                // synchronous part sets Semafor true right away.
                StartCoroutine(MetAtakaNachalo());

                logger.Log("%n!}r]f}_MzaG.F:Oq2y");

                // Reset so each wave's task starts from empty text instead of extending the
                // previous one.
                Zadanie.Value = "";

                logger.Log("?yHb8P;)lCE2|ICh%HLF");

                Op1.Value = VMath.RandomInt(10 as dynamic, 99 as dynamic);

                logger.Log("kDYof?!xbyQSc:K|0vbh");

                Op2.Value = VMath.RandomInt(10 as dynamic, 99 as dynamic);

                logger.Log("2U{]z5fxPA0(nB%/~zVy");

                // Worked example: with Op1 47 and Op2 25, the four concatenations give "47",
                // "47+", "47+25" and "47+25=", and Rez becomes 72.
                Zadanie.Value = VString.Concat((dynamic) Zadanie.Value, (dynamic) Op1.Value);

                logger.Log("NJ]kAt4DYu!*tf1@I.p;");

                Zadanie.Value = VString.Concat((dynamic) Zadanie.Value, "+");

                logger.Log("v|(D@z?%qW/T/bmDa2F)");

                Zadanie.Value = VString.Concat((dynamic) Zadanie.Value, (dynamic) Op2.Value);

                logger.Log("dR]WzojSQZh@0=J66Is?");

                Zadanie.Value = VString.Concat((dynamic) Zadanie.Value, "=");

                logger.Log("%`JeneYOuA(~]om:Ui~N");

                // The task appears on object 3 two seconds after the instruction, while object 13
                // is already moving.
                yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(2));

                logger.Log("r;)}@?JHChL-n_SB/Hd?");

                (Collection.Get(3) as dynamic).SetTextBlockly((dynamic) Zadanie.Value);

                logger.Log("b]qe~ZCLVpum*u_CJZLj");

                Rez.Value = VMath.Sum((dynamic) Op1.Value, (dynamic) Op2.Value);

                logger.Log("{`Hw%_,,s!FS;z{88Um@");

                // Every answer object first gets its own fresh distractor through Neprav, and the
                // correct object is overwritten right after.
                foreach (dynamic answerButton in (dynamic) Otveti.Value)
                {
                    logger.Log("LDdnkCUA8@x0Y2d,0=,I");

                    Neprav.Value = VMath.RandomInt(50 as dynamic, 199 as dynamic);

                    logger.Log("`P-r(Sa!yTDG!Sc3dzG]");

                    answerButton.SetTextBlockly(Neprav.Value);
                }

                logger.Log("1MOi{Y!j@xH%xI)lHoyW");

                PravVibor.Value = VMath.RandomInt(1 as dynamic, 4 as dynamic);

                logger.Log("p6MuGiTjLkz_.p-RoK[J");

                // PravVibor is 1-based and the list index is 0-based, hence the minus one:
                // PravVibor 1 writes Rez onto index 0, object 5.
                VList.GetItem((dynamic) Otveti.Value, (dynamic) PravVibor.Value - 1, false).SetTextBlockly((dynamic) Rez.Value);

                logger.Log("]-!Nq9vj=Sx]?As~WGPL");

                yield return StartCoroutine(RazreshitOtveti());

                logger.Log("0b?RtU9i:nqSGWVB)BL#");

                // WaitWhile re-reads Semafor every frame, so a wave ends only when a zone handler
                // for object 19 or 20 clears it, whether or not an answer was picked.
                yield return new WaitWhile(() => DynamicCast.ConvertToBoolean((dynamic) Semafor.Value));

                logger.Log("-oFp=?/TKt9J9wr{+fBb");

                // Restores true before the next wave; MetAtakaNachalo sets it again when that wave
                // starts.
                Semafor.Value = true as dynamic;
            }

            logger.Log(".V|8h(qzIT-@|qPAV{x5");

            // Reached after the third wave; Zone_0_ObjectEnteredHandler1 can load its own scene
            // earlier.
            Scene.Load("50d22fdc-f170-494e-ba91-c82ccec2a09b");

            BlocklyLogger.ExitScope(logger);

            yield return null;
        }

        /// <summary>
        /// Attaches Zone_0_ObjectEnteredHandler1 to the Zone_0_ObjectEntered event of object 17;
        /// because the handler is named by a string, renaming the method means changing this string
        /// too.
        /// </summary>
        IEnumerator SubscribeZoneHandler1()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("JR?2XnE_xAjS%@2^K=5{");

            logger.Log("|na_c9E3^B{4,]1X#h+v");

            LogicUtils.AddEventHandler(this, Collection.Get(17), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler1");

            BlocklyLogger.ExitScope(logger);

            yield return null;
        }

        /// <summary>
        /// Attaches Zone_0_ObjectEnteredHandler2 to the zone event of object 19.
        /// </summary>
        IEnumerator SubscribeZoneHandler2()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("z]iF:L*M*}%z6Vx)z?7l");

            logger.Log("k@kX,kAtL`FQ_cCCkZd6");

            LogicUtils.AddEventHandler(this, Collection.Get(19), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler2");

            BlocklyLogger.ExitScope(logger);

            yield return null;
        }

        /// <summary>
        /// Attaches Zone_0_ObjectEnteredHandler3 to the zone event of object 20.
        /// </summary>
        IEnumerator SubscribeZoneHandler3()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("W`?~/):@?_+C,TU=mAYN");

            logger.Log("3[i]kvwGfne{3}kbgoTG");

            LogicUtils.AddEventHandler(this, Collection.Get(20), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler3");

            BlocklyLogger.ExitScope(logger);

            yield return null;
        }

        /// <summary>
        /// Subscribes OnObjectUsedHandler1 to the OnObjectUsed event of the InteractionBehaviour on
        /// object 5; OchistitOtveti and RazreshitOtveti toggle that same behaviour's use setting.
        /// </summary>
        IEnumerator SubscribeUsedHandler1()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("{HTb*BaZww$oEO?}V5hs");

            logger.Log("5N8`r{d{i%@PUN3X5Fvy");

            LogicUtils.AddEventHandler(this, Collection.Get(5).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler1");

            BlocklyLogger.ExitScope(logger);

            yield return null;
        }

        /// <summary>
        /// Subscribes OnObjectUsedHandler2 to the InteractionBehaviour of object 7.
        /// </summary>
        IEnumerator SubscribeUsedHandler2()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("*a}{-vKOForM4_Tlz0DG");

            logger.Log("Wt5MjO6*0~D#F_i3MB65");

            LogicUtils.AddEventHandler(this, Collection.Get(7).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler2");

            BlocklyLogger.ExitScope(logger);

            yield return null;
        }

        /// <summary>
        /// Subscribes OnObjectUsedHandler3 to the InteractionBehaviour of object 9.
        /// </summary>
        IEnumerator SubscribeUsedHandler3()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("PCY:}Ckw+S4t+k$bjdTe");

            logger.Log("pXvS)$sG3-63WDvmw5{]");

            LogicUtils.AddEventHandler(this, Collection.Get(9).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler3");

            BlocklyLogger.ExitScope(logger);

            yield return null;
        }

        /// <summary>
        /// Subscribes OnObjectUsedHandler4 to the InteractionBehaviour of object 11, the last of
        /// the four answer objects.
        /// </summary>
        IEnumerator SubscribeUsedHandler4()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("@ojN)x=MUVz]Oo(NI/af");

            logger.Log("jVPkwX}+74UtmQ*3rD]`");

            LogicUtils.AddEventHandler(this, Collection.Get(11).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler4");

            BlocklyLogger.ExitScope(logger);

            yield return null;
        }
    }
}
