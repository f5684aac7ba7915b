using System;
using UnityEngine;
using Varwin;
using Varwin.Core.Behaviours;
using Varwin.Public;
using Random = System.Random;
using Varwin.Core.Behaviours.ConstructorLib;
using System.Collections;
using System.Collections.Generic;

namespace Varwin
{
    public partial class LogicOfScene12 : SceneLogic
    {
        /// Here you can subscribe to events
        protected override void Events()
        {
            // Handlers are bound by method name as a string, so renaming any
            // OnObjectNotUsedHandler method silently breaks its binding. Registration order only
            // sets when each hook is added; every hook is still registered before this method
            // returns.
            var logger = BlocklyLogger.EnterScope("N_^rr.q^tuoWJc}}ac%*"); logger.Log(";{SZ:u|-[ylr5K32wOts");
            LogicUtils.AddEventHandler(this, Collection.Get(448).GetBehaviour<InteractionBehaviour>(), "OnObjectNotUsed", "OnObjectNotUsedHandler1");

            logger.Log("Fa;Q_U;PD/[Ufl4%D~hw"); LogicUtils.AddEventHandler(this, Collection.Get(451).GetBehaviour<InteractionBehaviour>(), "OnObjectNotUsed", "OnObjectNotUsedHandler2");

            logger.Log("Sg@=iUaM?3U~)a)?_gC@"); LogicUtils.AddEventHandler(this, Collection.Get(445).GetBehaviour<InteractionBehaviour>(), "OnObjectNotUsed", "OnObjectNotUsedHandler3");

            logger.Log(";q8V8!0VKGc`r??^7tR#"); LogicUtils.AddEventHandler(this, Collection.Get(126).GetBehaviour<InteractionBehaviour>(), "OnObjectNotUsed", "OnObjectNotUsedHandler4");

            // Each collision hook names a pair of objects: the first is the object being watched
            // and the second is the one it must touch. Several pairs share a target, such as 28,
            // 193, 293 and 45, so one target can complete different steps depending on which
            // object reaches it.
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(37), Collection.Get(28), new CollisionDispatcher.CollisionHandler(CollisionHandler1));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(39), Collection.Get(28), new CollisionDispatcher.CollisionHandler(CollisionHandler2));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(210), Collection.Get(193), new CollisionDispatcher.CollisionHandler(CollisionHandler3));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(41), Collection.Get(28), new CollisionDispatcher.CollisionHandler(CollisionHandler4));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(211), Collection.Get(193), new CollisionDispatcher.CollisionHandler(CollisionHandler5));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(43), Collection.Get(28), new CollisionDispatcher.CollisionHandler(CollisionHandler6));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(308), Collection.Get(293), new CollisionDispatcher.CollisionHandler(CollisionHandler7));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(309), Collection.Get(293), new CollisionDispatcher.CollisionHandler(CollisionHandler8));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(213), Collection.Get(193), new CollisionDispatcher.CollisionHandler(CollisionHandler9));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(214), Collection.Get(193), new CollisionDispatcher.CollisionHandler(CollisionHandler10));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(306), Collection.Get(293), new CollisionDispatcher.CollisionHandler(CollisionHandler11));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(311), Collection.Get(293), new CollisionDispatcher.CollisionHandler(CollisionHandler12));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(209), Collection.Get(193), new CollisionDispatcher.CollisionHandler(CollisionHandler13));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(212), Collection.Get(193), new CollisionDispatcher.CollisionHandler(CollisionHandler14));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(307), Collection.Get(293), new CollisionDispatcher.CollisionHandler(CollisionHandler15));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(310), Collection.Get(293), new CollisionDispatcher.CollisionHandler(CollisionHandler16));
            // This pair and two later ones look objects up by type name instead of by id. A lookup
            // by type name depends on which instance of that type the collection returns.
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(313), Collection.Get("Varwin.Types.SKCoin_5889cf1d50844e7c9666a5e063348217.SKCoinWrapper"), new CollisionDispatcher.CollisionHandler(CollisionHandler17));

            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(45), Collection.Get(226), new CollisionDispatcher.CollisionHandler(CollisionHandler18));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(45), Collection.Get(232), new CollisionDispatcher.CollisionHandler(CollisionHandler19));

            logger.Log("+.^w?ES@2T6S@5IX%xM%"); LogicUtils.AddEventHandler(this, Collection.Get(250).GetBehaviour<InteractionBehaviour>(), "OnObjectNotUsed", "OnObjectNotUsedHandler5");

            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(45), Collection.Get(229), new CollisionDispatcher.CollisionHandler(CollisionHandler20));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(45), Collection.Get(235), new CollisionDispatcher.CollisionHandler(CollisionHandler21));
            // The coin wrapper is the first argument here, unlike the hooks above where 45 is
            // watched. This is a distinct registration from the 45-with-X pairs.
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get("Varwin.Types.SKCoin_5889cf1d50844e7c9666a5e063348217.SKCoinWrapper"), Collection.Get(45), new CollisionDispatcher.CollisionHandler(CollisionHandler22));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get("Varwin.Types.SKCoin_5889cf1d50844e7c9666a5e063348217.SKCoinWrapper"), Collection.Get(17), new CollisionDispatcher.CollisionHandler(CollisionHandler23));
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(45), Collection.Get(238), new CollisionDispatcher.CollisionHandler(CollisionHandler24));

            logger.Log("|e/c0pqveM*@m?*|B@|0"); LogicUtils.AddEventHandler(this, Collection.Get(67).GetBehaviour<InteractionBehaviour>(), "OnObjectNotUsed", "OnObjectNotUsedHandler6");

            BlocklyLogger.ExitScope(logger);
        }
        /// <summary>
        /// Every handler is a coroutine that does all its work on the first step and then ends with
        /// yield break. Its effects therefore happen within the frame of the collision that
        /// triggers it.
        /// </summary>
        private IEnumerator CollisionHandler1(CollisionListener collisionListener, Collision collision)
        {
            // Every exit path must reach ExitScope so logger scopes stay balanced. Any new early
            // return has to call it too.
            var logger = BlocklyLogger.EnterScope("EB89F937F3328B6899419053D73C51F5");
            logger.Log("pXWqqF@r0xT.V~CsL!!)");
            Collection.Get(43).BroadcastMessage("moveToNextQuestSKTableLIB", "");

            logger.Log("^)Yx:A{W.:-J2p0uxH/3");
            Debug.Log("Передвинули!");

            logger.Log("l]29uNb_2r1/9u@B0+7v");
            // List 348 is a running progress log. Each step appends one entry and then writes out
            // the whole list, so output grows with every step. For example, the third append
            // writes three entries.
            Collection.Get(348).GetData<List<object>>().Add(Collection.Get(333).GetData<object>());

            logger.Log("e#okxc~9(kf_ZlPk|B+M");
            // The list is enumerated while nothing in the loop modifies it. Adding to list 348
            // inside the loop would make the enumerator throw InvalidOperationException.
            using (var enumerator = Collection.Get(348).GetData<List<object>>().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    logger.Log("{*i=GV`E)@R)eW0{Pmy)u");
                    PlatformManager.Instance.Log(enumerator.Current);
                    logger.Log("AmR|J}/chQBep|X-u.#e");
                    // ToString is called on each entry, so a null entry in list 348 throws here
                    // and stops the rest of the output.
                    Debug.Log(enumerator.Current.ToString());
                }
            }

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler2(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("751F30DE3B5C77FFB093A1175BCFF261");
            logger.Log("Q/BWjZtP;OTuM@h2?3uG");
            // Switching 210 and 209 off here comes before the step advance and the click call
            // below, so those calls run with both objects already disabled.
            Collection.Get(210).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("*Mt0s@^p.hZC7)x1Cz6)");
            Collection.Get(209).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("N-?u4xrE#!G$qg6pcKY@");
            Collection.Get(39).BroadcastMessage("moveToNextQuestSKTableLIB", "");

            logger.Log("FE__;%zZKes(@(nG33f5");
            Collection.Get(331).GetData<object>();
            Collection.Get(332).GetData<object>();

            logger.Log("(8ei0Xr4/t}YW~.@syu$");
            Collection.Get(105).Invoke("CallCreateClick1");

            logger.Log("sr3E6+m|!OxMB`(qesc2");
            Debug.Log("Передвинули!");

            logger.Log("*g(^b^Q?*u9f^QEw^A28");
            Collection.Get(348).GetData<List<object>>().Add(Collection.Get(333).GetData<object>());

            logger.Log("r_v@sr$a!M3dX:n0DGHY");
            using (var enumerator = Collection.Get(348).GetData<List<object>>().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    logger.Log("Zk.rXF$F+-qm_=3r|;SZ");
                    PlatformManager.Instance.Log(enumerator.Current);
                    logger.Log("v2XKMG;Z^+1U4M9#5EYt");
                    Debug.Log(enumerator.Current.ToString());
                }
            }

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler3(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("BD5857CF4514EC06E12438A21828BCFD");
            logger.Log("WltU*S^NfVqX7:VW5Y9X");
            Collection.Get(209).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("hRu$mIa*qL0`!|PJBzaQ");
            // All enable and disable calls run in the same frame, and the last call on an object
            // decides its final state. For example, 308 and 306 are enabled and then disabled
            // again, so both end disabled. 213 is enabled twice and stays enabled.
            Collection.Get(213).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("-??%I)qDDyAc|e[:U1[w");
            Collection.Get(212).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("%A5^0jOJ:p5B1L-?+!89");
            Collection.Get(308).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("PHWLIX}iw_!NO)l5[$;6");
            Collection.Get(306).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("Oc};|$[%AV^=6kmX^j*C");
            Collection.Get(213).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("q:C?^JN+[8:Ix_ed`]AE");
            Collection.Get(210).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("l=70c=%dP^x}JoHq_#?7");
            Collection.Get(308).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("k[j*n@b_w[,PQqhllH7A");
            Collection.Get(306).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("DH0a16V9,hPIVPC&5?Z}");
            Debug.Log("Начинаем портирование монетки");

            logger.Log("*73KEIO!;$nS07TNg8F|");
            // 309 is disabled after the toggles above, which leaves 210 and 213 as the active pair
            // once this step finishes.
            Collection.Get(309).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("m?)Chabd42Z--%Ro+#I^");
            Collection.Get(354).GetData<object>();
            Collection.Get(257).GetData<object>();

            logger.Log("dwWFF[t1vAIY$IG95dV+");
            Collection.Get(353).GetData<object>();

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler4(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("3387CFB29319CB3E2A0993E2CC1A44AC");
            logger.Log("!sKUA1u3i.%-rg`78Jko");
            Collection.Get(212).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("-ojZn$iIpWWk4iNZ2l/G");
            Collection.Get(214).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("/vgV#bIH^D!Lg4i*c.*^");
            Collection.Get(211).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("f1U*e%u@=Ldcn3@P4+-{");
            // As in the step above, 309 and 311 are enabled and then disabled, so both end
            // disabled. 214 and 210 end enabled.
            Collection.Get(309).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("EXn|NO6!E)tQKa^%(qn8");
            Collection.Get(311).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("mvSOo]l1^*_WREK{\">\";*");
            Collection.Get(214).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("X){nwX:}__i8{,*o)Q`t");
            Collection.Get(210).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("-qvr$VL~r6svU^D*|/wU");
            Collection.Get(309).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("Rx,W]ULh]JBf|/)^Vu6?");
            Collection.Get(311).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("BoZgSA{8C~crgsfuQE.+");
            Debug.Log("идём дальше3");

            logger.Log(":GyIlF]t@9]}RNP-P82");
            Collection.Get(255).GetData<object>();
            Collection.Get(256).GetData<object>();

            logger.Log("%f7c{EZ1*#DaXrcCLg^_");
            Collection.Get(356).GetData<object>();

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler5(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("ECF6B8A9A162E116C14419EB4E26F79A");
            logger.Log("wYZ~gYHW^)IaEL#=nQkD");
            // 209 is enabled and then disabled later in this method, so it ends disabled. The
            // objects that end enabled are 212, 307, 311 and 310.
            Collection.Get(209).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log(">V6AK:t?}bsW$3Y:[B!R");
            Collection.Get(213).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("7m@2^0ObeivUujxmZOAS");
            Collection.Get(214).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("{VtQ!64gZA7Da2J])W#@");
            Collection.Get(308).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("R)ItdU@*QueU~Eu{h+^P");
            Collection.Get(306).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("]6XE}dm=@lXW]LVd;hPj");
            Collection.Get(210).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("~2g:yHdEU#Puc}o6g!Tk");
            Collection.Get(209).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("7p58h6V~UY>M_=Uetgk`");
            Collection.Get(212).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("iB$WE*Vv-*v2Nm{8_)3n");
            Collection.Get(307).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("sL5TojA*5j$r}IgeSWw9");
            Collection.Get(311).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("ntQh5en]iC}Noc!l~$l$");
            Collection.Get(310).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("V%M$.T1ER%./mE:&W^PK");
            Debug.Log("почти закончили");

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler6(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("30F734AB3DA269FB4FA9026F0C962AB1");
            // These three values are read once, before any branch, so all later uses see the same
            // snapshot even if the stored data changes in between.
            object obj;
            object obj2;
            object obj3;
            logger.Log("s0j2t)wge,7ix507q:g9");
            Collection.Get(307).GetBehaviour<ExportableBehaviour>().Disable();
            logger.Log("sU9C)n8uy(~/VDmx+)C3:0");
            obj = Collection.Get(354).GetData<object>();
            logger.Log("cky0]e)lAt70O93=Fh+Y");
            obj2 = Collection.Get(255).GetData<object>();
            logger.Log("@+js1vCT~pxE@6n94^H/");
            obj3 = Collection.Get(256).GetData<object>();
            logger.Log("@(+Mk?*)_m}v*D,%ltj^");
            Collection.Get(257).GetData<object>();
            logger.Log("#5rcA);j3ctFk@1Jtm<k");
            Collection.Get(331).GetData<object>();
            logger.Log("CW1t>+I@3Fw:%4&e=vr=");
            Collection.Get(332).GetData<object>();
            logger.Log("JjQ6c[%+:R|x^p+ev:+N");
            Collection.Get(356).GetData<object>();
            logger.Log("7,+JkdPVk]zB%2+I1R:2");
            Collection.Get(333).GetData<object>();

            logger.Log("O2/*A/AQem$l~66~wGS/");
            // The first entry is always appended whatever the flag says. The two flag checks that
            // follow decide whether obj2 and obj3 also go into the list.
            Collection.Get(348).GetData<List<object>>().Add(obj);

            logger.Log("@0~Mfp}Hwuo3%`JNhcy=");
            // The flag is queried again before each of the three branches rather than cached. If
            // it changes between calls, the branches can disagree.
            if (Collection.Get("TableScript").Invoke<bool>("GetFlagBool", TableScript.Flag.HAS_SCHEMA))
            {
                logger.Log("S;=Xp;Y$#1w|1tO%i]:e");
                PlatformManager.Instance.Log(obj2);
            }
            else
            {
                // When HAS_SCHEMA is false, obj2 and obj3 are appended and then obj3 is passed to
                // SetDoorsStatus. When it is true, only obj2 is logged, three times, and nothing
                // is appended.
                logger.Log("*i|Uk7GFCU99QD%)6[hn");
                Collection.Get(348).GetData<List<object>>().Add(obj2);
            }

            logger.Log("]so=,hLI/Dmc8Ea/1p@a");
            if (Collection.Get("TableScript").Invoke<bool>("GetFlagBool", TableScript.Flag.HAS_SCHEMA))
            {
                logger.Log("EPEc%3jw1v8amQL!L4D,");
                PlatformManager.Instance.Log(obj2);
            }
            else
            {
                logger.Log("q4I%^R!O98X=h^?!(7E7");
                Collection.Get(348).GetData<List<object>>().Add(obj3);
            }

            logger.Log("6CO`a_.`DZ!$OqORFoq)");
            if (Collection.Get("TableScript").Invoke<bool>("GetFlagBool", TableScript.Flag.HAS_SCHEMA))
            {
                logger.Log(".Xy)AX+FD(=f:hA-YJa=");
                PlatformManager.Instance.Log(obj2);
            }
            else
            {
                logger.Log("H^b3B1P(WEw,PFp&{3?b");
                // The value obj3 is passed to SetDoorsStatus exactly as read, so its stored type
                // has to match what that method expects.
                Collection.Get(17).GetBehaviour<TableScript>().Invoke("SetDoorsStatus", obj3);
            }

            logger.Log("9zmyY~p(QAwjU7Uhr~!h");
            // A fresh read of 333 is appended after the branches, so in the false case the list
            // gains four entries here.
            Collection.Get(348).GetData<List<object>>().Add(Collection.Get(333).GetData<object>());

            logger.Log("wW]L{S%-u3UE~EVhWQ.t");
            using (var enumerator = Collection.Get(348).GetData<List<object>>().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    logger.Log("Y{)5_og}zp(A]1rhjwXP");
                    PlatformManager.Instance.Log(enumerator.Current);
                    logger.Log("g]L[!UQ$xjA7xEyarX8r");
                    Debug.Log(enumerator.Current.ToString());
                }
            }

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler7(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("3F5A8F59DDC2E4E8CBCFF51EC42461E5");
            logger.Log("O/;7z[&ck,^MHFpw^P#3");
            // Handlers 7 and 8 are mirror images. 7 leaves 226 and 227 on and 228 off, while 8
            // leaves 228 on and the other two off. Each collision therefore flips the set back.
            Collection.Get(228).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("^HBZ=RCEBR3mp=k@1W6t");
            Collection.Get(227).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("b>1wZN}[bjH~Z{}jowI(");
            Collection.Get(226).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("|cYk|k6M#/cAB+x8LZiW");
            Collection.Get(361).GetData<object>();
            Collection.Get(362).GetData<object>();

            logger.Log("DvG33$Lk!s,ADE8#7Q2p");
            Collection.Get(45).Invoke("Sound");

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler8(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("69DB869A06610EA5D4DDDCAA62C50123");
            logger.Log("j#-X4f/9EM!Yu.F2[v/]");
            Collection.Get(227).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("Rr473p{{#xEqR<|G*p(_");
            Collection.Get(226).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("AX:;w$]_Qd7ZlGpJu)sS");
            Collection.Get(228).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("s(#k?7{WNb.{&Q5DzEsf");
            Collection.Get(362).GetData<object>();
            Collection.Get(361).GetData<object>();

            logger.Log("IJVbgNT@Y,}NZ)GB}d7?");
            Collection.Get(45).Invoke("Sound");

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler9(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("06C7BB5465F7B418A9929BEA49D738EE");
            logger.Log("DW8Oe2Fn*^&Wzw0dz:2@");
            // This step disables every one of the toggled objects from 209 to 214 and 306 to 311.
            // No later handler in this file switches them back on.
            Collection.Get(209).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("bT*@7hR/rgXqwxJC|{me");
            Collection.Get(213).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("xWF1@l$n5MX|?gwaxWEY");
            Collection.Get(214).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("`kB=hW|H:G~W5GJ8Fu%W");
            Collection.Get(308).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log(")4j==bc!?ewf|&wft$^O");
            Collection.Get(306).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("4o*5UQ*7jp?-RuX&W3S,");
            Collection.Get(210).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("S$[*/HWx,cD]x[/0/rh!");
            Collection.Get(212).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("6v[61)OIZy&_R.cV{sd$");
            Collection.Get(309).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log(":{5hXw?O?ZLUVU`PEgIr");
            Collection.Get(307).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("oIpJIrTHdxF2M-{CAOi$");
            Collection.Get(311).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("I:TKp8k6#7f)?]d:e1c6");
            Collection.Get(310).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("[bbz8x+;Y7#CA7L-fReg");
            Collection.Get(354).GetData<object>();
            Collection.Get(257).GetData<object>();

            logger.Log("TC]Wpq:YlRc$$%9hpx@/");
            Debug.Log("полностью закончили портировваться");

            logger.Log(";e[L}o_wB/9~qV%SZo.!");
            Collection.Get(44).GetData<object>();
            Collection.Get(46).GetData<object>();

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler10(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("C301D40AA0333B442DCAA9F9112DBCB8");
            logger.Log("sZ$OCpy~|/Oj-s=v461R");
            // Unlike the handler above, this one also enables 14, 208 and 157. It disables the
            // same set of objects as the handler above.
            Collection.Get(14).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("m(2y6RO#fXQs*-x(^exz");
            Collection.Get(213).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("=gP1xg!f-?Xx@IM3iLM7");
            Collection.Get(209).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("?8fE1:6_.k=w;xj+/[79");
            Collection.Get(208).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("^6X[zX%;abe0ne5?)u4c");
            Collection.Get(210).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("!wj{4T!=L3mR_;H[vv`!");
            Collection.Get(212).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("7i-T{G7`RZQ%)da}MsEO");
            Collection.Get(214).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("?dpH}y9_w[/NA,G(!Qkr");
            Collection.Get(306).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("y?F6T]d*Ub]3L65LMj]7");
            Collection.Get(308).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("5Y7ShY/Z2Nsitc5eU5%Z");
            Collection.Get(157).GetBehaviour<ExportableBehaviour>().Enable();

            logger.Log("!vDWIHGjO:Y57|haD$e}");
            Collection.Get(307).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("ZutN6WL+{ns]B+s4(]^K");
            Collection.Get(310).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("x7M:GQ!(wiTUsSm+_uf2");
            Collection.Get(311).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("Nj~q0S2?7Hd#?X@8#@3%");
            Collection.Get(309).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("2L{8KL4Fa#L%BiaUellI");
            Debug.Log("полностью закончили портировваться, но монетку выбросили");

            logger.Log(";U$noaKC02+]sV34[MZf");
            Collection.Get(44).GetData<object>();
            Collection.Get(46).GetData<object>();

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler11(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("8EE87F30E3E92DA8FE2F12B893AFD7F8");
            logger.Log("m8D^?E~ApW-2Xv%,D$H|");
            Collection.Get(353).GetData<object>();
            Collection.Get(81).GetData<object>();

            logger.Log("}HsS06+f!+;o9@Tez*Z@");
            // Both handlers 11 and 12 disable 250, so whichever collision happens first takes 250
            // out of use. The second collision repeats the disable with no further change.
            Collection.Get(250).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("[n@I-9}[W;R<h&mFO.]$");
            Debug.Log("вы обулись");

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler12(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("B39B26AB4D3FDD460230EC7C685A80EC");
            logger.Log(",qf%$mr&_P@8A7{{dqL+");
            Collection.Get(356).GetData<object>();
            Collection.Get(81).GetData<object>();

            logger.Log("S=H7d`>N;xaQx||U(ai&");
            Collection.Get(250).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("s/$762n;e5YilwELd,]3");
            Debug.Log("вы обулись");

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler13(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("DF545B25D887A169757BC19A483C4C93");
            logger.Log("p7T1k~/2{rsX`/u0}v`N");
            // Handlers 13 to 16 perform the same three disables and differ only in the text they
            // log, so any of the four collisions ends the same stage.
            Collection.Get(47).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("jKu3t=_VFW|hBMKXIC#F");
            Collection.Get(28).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("!pYi%,(}sUOVpN}Tf!K3");
            Collection.Get(67).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("AG?S9L5V=0pC^~eT?Hn]");
            Debug.Log("вы на с нами");

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler14(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("5DAB7E9FC3892CDC1E11890D085F86C0");
            logger.Log("(H.[/6^Q3IRq,^rmSlSr");
            Collection.Get(47).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("AA#t+pWT7bKu_r<>e3wq");
            Collection.Get(28).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("[X)<djs<zh0li|Ip8e0");
            Collection.Get(67).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("pBa?E16NpG,~mW+~M4>;");
            Debug.Log("тюлень на с нами");

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler15(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("0B17BF06D588DDC7153F153BD88B6301");
            logger.Log("{8SIvben~2[b}I@V1Bpz");
            Collection.Get(47).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("=UUp$c=@zMsBw*,jnLR*");
            Collection.Get(28).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("^Nivqz(ah;r<v5S*0[UH");
            Collection.Get(67).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("d2P^f6j1D+kEp*U@`Y3{");
            Debug.Log("собака на с нами");

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler16(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("AAF4E4697AD967A6360C0FF131EEF656");
            logger.Log("p|p~#.$k@0wL.R+[dgMW");
            Collection.Get(47).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("/2ymd76YHIG<fLxC8?;]");
            Collection.Get(28).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("vhYk1[$(R&?qzSSTXx+N");
            Collection.Get(67).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("j=Z+|BFO_sp{2KCAd/C/");
            Debug.Log("собака на с нами");

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler17(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("B4A1EC5A4B1B9C1AF9DF3F2E9B890633");
            logger.Log("{Q53g%r.z{*^kLRy}z51");
            // 313 disables itself on its first contact with the wrapper. Later contacts depend on
            // whether a disabled object still raises collisions.
            Collection.Get(313).GetBehaviour<ExportableBehaviour>().Disable();

            logger.Log("SPoK)=|e)G^^U7wReg~=");
            Collection.Get(131).GetData<object>();
            Collection.Get(132).GetData<object>();

            logger.Log("sh#)olc--JKE{a;GSxPU");
            Collection.Get(441).GetData<object>();

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler18(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("695C35061A9B0A079E4F1C71BE06C048");
            logger.Log("Oj9o~6!;52?{Q6#(mQKL");
            Collection.Get(45).Invoke("Sound");

            logger.Log("#Jb@SD}[71)mTrj2H;xj");
            Collection.Get(228).GetData<object>();
            Collection.Get(229).GetData<object>();

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler19(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("84ED69FDFB64A934184432A1C2F4FF84");
            logger.Log("t]ApR4jt>-h0ZqQV{O^d");
            Collection.Get(45).Invoke("Sound");

            logger.Log("/;.9%CAk~)cOeKS{]|zz");
            Collection.Get(234).GetData<object>();
            Collection.Get(235).GetData<object>();

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler20(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("B83211BA13EBE4D2E96D6A47CD571318");
            logger.Log("SuE*iXBjAz$Na7Ld;?k");
            Collection.Get(45).Invoke("Sound");

            logger.Log("4=d>iZ}xW6g4E8ct6t5n");
            Collection.Get(231).GetData<object>();
            Collection.Get(232).GetData<object>();

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler21(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("FE6E848B89EA6EC07B93F1B1F0703B82");
            logger.Log("?3_!sNj6U^f]K[q,=KCL");
            Collection.Get(45).Invoke("Sound");

            logger.Log("JN1MdOT~[p_$k_g#e%wp");
            Collection.Get(237).GetData<object>();
            Collection.Get(238).GetData<object>();

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler22(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("84D5B1A3A12550964F27190F6176C5CB");
            logger.Log("31)|3@zt!u8=Qk%`m4Gd");
            Collection.Get(44).GetData<object>();
            Collection.Get(86).GetData<object>();

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler23(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("EC94DE5DAAE63992764E8C08CD6CAF38");
            logger.Log("}Uv1{TNSfHd8T0b-X<.E");
            Collection.Get(44).GetData<object>();
            Collection.Get(86).GetData<object>();

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator CollisionHandler24(CollisionListener collisionListener, Collision collision)
        {
            var logger = BlocklyLogger.EnterScope("9D9D726C2357DF644212DB8F7E67C407");
            logger.Log("aA([n1yK^Z^NM8S<ZhY@");
            Collection.Get(240).GetData<object>();
            Collection.Get(241).GetData<object>();

            logger.Log("Oym@gH:31U8[9d{S1O_h");
            Collection.Get(45).Invoke("Sound");

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

#if LEFT_OUT // these bodies call TransformBehaviour and SetGizmoActiveStatus, which no part defines
        private IEnumerator OnObjectNotUsedHandler1()
        {
            var logger = BlocklyLogger.EnterScope("59514804263C5ED03390011E01048E74");
            logger.Log("6r_mbIlJr)_gO)bWrqm~");
            // Position, rotation and scale are all read from the same stored value. Each cast is
            // an unboxing cast, so if the stored value is not of the target type, it throws
            // InvalidCastException and the remaining steps and ExitScope are skipped.
            Collection.Get(448).Get<Transform>(TransformBehaviour.TransformKey).Set<Vector3>(TransformBehaviour.LocalPositionKey, ((Vector3)(Collection.Get(449).GetData<object>())));

            logger.Log("3lyrpIfWa)rITP!1cY)");
            Collection.Get(448).Get<Transform>(TransformBehaviour.TransformKey).Set<Quaternion>(TransformBehaviour.LocalRotationKey, ((Quaternion)(Collection.Get(449).GetData<object>())));

            logger.Log("]N9M;&Ms)sM+B8Ym(`Y,");
            Collection.Get(448).Get<Transform>(TransformBehaviour.TransformKey).Set<Vector3>(TransformBehaviour.LocalScaleKey, ((Vector3)(Collection.Get(449).GetData<object>())));

            // Both branches end the coroutine, so the result of SetGizmoActiveStatus changes only
            // which message is logged.
            if (SetGizmoActiveStatus(Collection.Get(448), false))
            {
                logger.Log("[XA9KZ$7M~.2L=}ljx2J");
                BlocklyLogger.ExitScope(logger);
                yield break;
            }
            else
            {
                logger.Log("np8I6m]%Ib8DI0vY8Dis");
            }

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator OnObjectNotUsedHandler2()
        {
            var logger = BlocklyLogger.EnterScope("C543A10EBDB085F6FBB5E8797F68021D");
            logger.Log("=|{?4@ASFShsKSo[Y,Jy");
            // The same reset pattern applies, with 451 restored from 452.
            Collection.Get(451).Get<Transform>(TransformBehaviour.TransformKey).Set<Vector3>(TransformBehaviour.LocalPositionKey, ((Vector3)(Collection.Get(452).GetData<object>())));

            logger.Log("{Q/f7`,iC!Hb12~4hRI0");
            Collection.Get(451).Get<Transform>(TransformBehaviour.TransformKey).Set<Quaternion>(TransformBehaviour.LocalRotationKey, ((Quaternion)(Collection.Get(452).GetData<object>())));

            logger.Log("qNOH])i*V4+$l.Ppl98n");
            Collection.Get(451).Get<Transform>(TransformBehaviour.TransformKey).Set<Vector3>(TransformBehaviour.LocalScaleKey, ((Vector3)(Collection.Get(452).GetData<object>())));

            if (SetGizmoActiveStatus(Collection.Get(451), false))
            {
                logger.Log("i8MFn@-2ZNmx8*-NmG^Z");
                BlocklyLogger.ExitScope(logger);
                yield break;
            }
            else
            {
                logger.Log("R{`3,R+%m&Rcgicxa8!t");
            }

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator OnObjectNotUsedHandler3()
        {
            var logger = BlocklyLogger.EnterScope("7B7893499E25112DC16C72F452E18BB5");
            logger.Log("jZ&K4ePqgo1x})j7*P5t");
            // The same reset pattern applies, with 445 restored from 446.
            Collection.Get(445).Get<Transform>(TransformBehaviour.TransformKey).Set<Vector3>(TransformBehaviour.LocalPositionKey, ((Vector3)(Collection.Get(446).GetData<object>())));

            logger.Log("P7GO8!JY?Fg?M`P]=E_5");
            Collection.Get(445).Get<Transform>(TransformBehaviour.TransformKey).Set<Quaternion>(TransformBehaviour.LocalRotationKey, ((Quaternion)(Collection.Get(446).GetData<object>())));

            logger.Log("HK8?AJy48q0aoVNfgh!8");
            Collection.Get(445).Get<Transform>(TransformBehaviour.TransformKey).Set<Vector3>(TransformBehaviour.LocalScaleKey, ((Vector3)(Collection.Get(446).GetData<object>())));

            if (SetGizmoActiveStatus(Collection.Get(445), false))
            {
                logger.Log("?~ISO~X(XmY)l5jA]`!^");
                BlocklyLogger.ExitScope(logger);
                yield break;
            }
            else
            {
                logger.Log("WcX87t{`PI)CEIy.(Y|Z");
            }

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator OnObjectNotUsedHandler4()
        {
            var logger = BlocklyLogger.EnterScope("823A6E7FB339F56024EC888CF01FAF3C");
            logger.Log("pJ*ST~j2}SCvqIu(~!?q");
            // The same reset pattern applies, with 126 restored from 127.
            Collection.Get(126).Get<Transform>(TransformBehaviour.TransformKey).Set<Vector3>(TransformBehaviour.LocalPositionKey, ((Vector3)(Collection.Get(127).GetData<object>())));

            logger.Log(";smx{Sby2WQW_emE6P=P");
            Collection.Get(126).Get<Transform>(TransformBehaviour.TransformKey).Set<Quaternion>(TransformBehaviour.LocalRotationKey, ((Quaternion)(Collection.Get(127).GetData<object>())));

            logger.Log("uZ=V4M[{#zDn(j>54~U5");
            Collection.Get(126).Get<Transform>(TransformBehaviour.TransformKey).Set<Vector3>(TransformBehaviour.LocalScaleKey, ((Vector3)(Collection.Get(127).GetData<object>())));

            if (SetGizmoActiveStatus(Collection.Get(126), false))
            {
                logger.Log("|xu$/EZw4(3k{VNs4LQ?");
                BlocklyLogger.ExitScope(logger);
                yield break;
            }
            else
            {
                logger.Log("7}jmhN+xq<9Z1aY9ah3{");
            }

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator OnObjectNotUsedHandler5()
        {
            var logger = BlocklyLogger.EnterScope("F51C15735153CB66445DF38419C42783");
            logger.Log("J8.,R)U%f^a68[Yx&B^L");
            // The same reset pattern applies, with 250 restored from 252. Because 250 can be
            // disabled by handlers 11 and 12, the reset still runs only if the OnObjectNotUsed
            // event still fires for it.
            Collection.Get(250).Get<Transform>(TransformBehaviour.TransformKey).Set<Vector3>(TransformBehaviour.LocalPositionKey, ((Vector3)(Collection.Get(252).GetData<object>())));

            logger.Log("-!V3!r|Yt9{>7GH{t0n-");
            Collection.Get(250).Get<Transform>(TransformBehaviour.TransformKey).Set<Quaternion>(TransformBehaviour.LocalRotationKey, ((Quaternion)(Collection.Get(252).GetData<object>())));

            logger.Log("OngugBj6>^2e]_/;Jpq9");
            Collection.Get(250).Get<Transform>(TransformBehaviour.TransformKey).Set<Vector3>(TransformBehaviour.LocalScaleKey, ((Vector3)(Collection.Get(252).GetData<object>())));

            if (SetGizmoActiveStatus(Collection.Get(250), false))
            {
                logger.Log("x}+7V[P/v0^^TLr~;tkI");
                BlocklyLogger.ExitScope(logger);
                yield break;
            }
            else
            {
                logger.Log("Xz|!1o;QpxU{/$a<G*2=");
            }

            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        private IEnumerator OnObjectNotUsedHandler6()
        {
            var logger = BlocklyLogger.EnterScope("E1E854AC5B2FC8093410C69E7C0C9CFB");
            logger.Log("M|~>@(pHo+<EvhwL9svZ");
            // The same reset pattern applies, with 67 restored from 68. Handlers 13 to 16 disable
            // 67.
            Collection.Get(67).Get<Transform>(TransformBehaviour.TransformKey).Set<Vector3>(TransformBehaviour.LocalPositionKey, ((Vector3)(Collection.Get(68).GetData<object>())));

            logger.Log("}NJ|d-]j:f<8#+StJ]lq");
            Collection.Get(67).Get<Transform>(TransformBehaviour.TransformKey).Set<Quaternion>(TransformBehaviour.LocalRotationKey, ((Quaternion)(Collection.Get(68).GetData<object>())));

            logger.Log("GL;ktbWxAfE;xy+kai+/");
            Collection.Get(67).Get<Transform>(TransformBehaviour.TransformKey).Set<Vector3>(TransformBehaviour.LocalScaleKey, ((Vector3)(Collection.Get(68).GetData<object>())));

            if (SetGizmoActiveStatus(Collection.Get(67), false))
            {
                logger.Log("K?D$@EoD!p`u0MD2rAPw");
                BlocklyLogger.ExitScope(logger);
                yield break;
            }
            else
            {
                logger.Log("PL?$3(Ag?y*h8elf{c&1");
            }

            BlocklyLogger.ExitScope(logger);
            yield break;
        }
#endif
    }
}
