/*
 * Wires the scene's logic into its lifecycle hooks. PrepareScene loads five shared items. Setup
 * subscribes a change handler to each scene variable. Events attaches handlers by name to button,
 * use, grab, scaling and path-movement events of objects fetched from Collection by number or by
 * type name. Two of those handlers are the not-used coroutines defined here, each of which stops
 * one object and then disables it. Each block opens a BlocklyLogger scope, writes a marker before
 * each step and closes the scope at the end. The VR and desktop mode hooks do nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;
using Object = System.Object;

namespace Varwin
{
    public partial class LogicOfScene15 : SceneLogic
    {
        /// <summary>
        /// Coroutine that Events registers for object 93 stopping being used. It acts on a
        /// different object, 73: it stops it, waits for the stop to finish, then disables it.
        /// ExitScope is the last step, so it runs only if the stop and the disable both complete
        /// without throwing.
        /// </summary>
        private IEnumerator OnObjectNotUsedHandler1(Object hand, Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope("FSUIh^av6mgt39RWOqDu");
            logger.Log(",0TcL[C$^N=In,p8S!gY");
            {
                // The dynamic cast binds Stop at run time. If the object from Collection.Get(73)
                // has no matching Stop method, a runtime binder exception is thrown here. Yielding
                // the started coroutine suspends this handler until Stop has finished.
                yield return this.StartCoroutine(((dynamic)Collection.Get(73)).Stop());
            }
            logger.Log("N{MOItNqs03]8iqK*jnE");
            // Reached only after the stop coroutine above has completed, so the object is disabled
            // once its stop is over and not during it.
            Collection.Get(73).Disable();
            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Same stop-wait-disable pattern as the first not-used handler. Events wires it to object
        /// 125, but it stops and disables object 121.
        /// </summary>
        private IEnumerator OnObjectNotUsedHandler2(Object hand, Wrapper sender)
        {
            var logger = BlocklyLogger.EnterScope("46}8m`{eDKF8tGWp(.dd");
            logger.Log("?cpu|?7$Ctf.GSQ;,](f");
            {
                yield return this.StartCoroutine(((dynamic)Collection.Get(121)).Stop());
            }
            logger.Log("j!C756BRjjxKf=G}4iRU");
            Collection.Get(121).Disable();
            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Loads five shared items, each named by a Guid and paired with a string key made from an
        /// integer; for example, 666.ToString() gives "666". Each load is yielded before the next
        /// line runs, so they start in the listed order, one after another.
        /// </summary>
        protected override IEnumerator PrepareScene()
        {
            #region InitShared
            yield return this.LoadShared(new Guid("8ed64c31-16ae-4a1f-9eac-59788f28e161"), 666.ToString());
            yield return this.LoadShared(new Guid("e3540d36-b695-4db9-8724-6edf207e62f8"), 676.ToString());
            yield return this.LoadShared(new Guid("d94c1021-f333-4ee1-8690-f810bd5620f3"), 679.ToString());
            yield return this.LoadShared(new Guid("690de696-c23e-48ab-a0d1-ec98fdc40597"), 689.ToString());
            yield return this.LoadShared(new Guid("2a5098d0-0b7e-4a45-a65c-8c3158b25c81"), 692.ToString());
            #endregion
        }

        /// <summary>
        /// Left empty, so a switch to VR mode triggers no scene-specific action.
        /// </summary>
        protected override void OnPlatformModeChangedToVr()
        {
        }

        /// <summary>
        /// Left empty, so a switch to desktop mode triggers no scene-specific action.
        /// </summary>
        protected override void OnPlatformModeChangedToDesktop()
        {
        }

        /// <summary>
        /// Subscribes one handler to each scene variable's ValueChanged event; each handler is
        /// named OnValueChanged__ followed by the variable name. Because these are += subscriptions
        /// and nothing here removes them, running Setup a second time would make every handler fire
        /// twice per change.
        /// </summary>
        protected override void Setup()
        {
            Erika.ValueChanged += OnValueChanged__Erika;
            marshrut_neonovaya_viveska.ValueChanged += OnValueChanged__marshrut_neonovaya_viveska;
            Pifagor_3_treugolnik.ValueChanged += OnValueChanged__Pifagor_3_treugolnik;
            Pifagor_7.ValueChanged += OnValueChanged__Pifagor_7;
            Pifagor_4_tekst.ValueChanged += OnValueChanged__Pifagor_4_tekst;
            rezultat.ValueChanged += OnValueChanged__rezultat;
            Tekushchee_chislo.ValueChanged += OnValueChanged__Tekushchee_chislo;
            dvizhenie_shara_po_tsilindram.ValueChanged += OnValueChanged__dvizhenie_shara_po_tsilindram;
            Piramida_treugolnik.ValueChanged += OnValueChanged__Piramida_treugolnik;
            Tochka_1_neonovaya_4.ValueChanged += OnValueChanged__Tochka_1_neonovaya_4;
            Spisok_knopok.ValueChanged += OnValueChanged__Spisok_knopok;
            Pervoe_slagaemoe.ValueChanged += OnValueChanged__Pervoe_slagaemoe;
            Spisok_sluchainikh_tochek_poyavleniya.ValueChanged += OnValueChanged__Spisok_sluchainikh_tochek_poyavleniya;
            Kolvo_slagaemikh.ValueChanged += OnValueChanged__Kolvo_slagaemikh;
            Vtoroe_slagaemoe.ValueChanged += OnValueChanged__Vtoroe_slagaemoe;
            Tochka_shar_2.ValueChanged += OnValueChanged__Tochka_shar_2;
            Tochka_piramida_2.ValueChanged += OnValueChanged__Tochka_piramida_2;
            Tochka_1_neonovaya_1.ValueChanged += OnValueChanged__Tochka_1_neonovaya_1;
            Tochka_1_neonovaya_2.ValueChanged += OnValueChanged__Tochka_1_neonovaya_2;
            Tochka_1_neonovaya_3.ValueChanged += OnValueChanged__Tochka_1_neonovaya_3;
            Treugolnik_1.ValueChanged += OnValueChanged__Treugolnik_1;
            Treugolnik_2.ValueChanged += OnValueChanged__Treugolnik_2;
            Treugolnik_3.ValueChanged += OnValueChanged__Treugolnik_3;
            Spisok_chisel.ValueChanged += OnValueChanged__Spisok_chisel;
            Tochka_shar_1.ValueChanged += OnValueChanged__Tochka_shar_1;
            Tochka_shar_3.ValueChanged += OnValueChanged__Tochka_shar_3;
            Tochka_shar_4.ValueChanged += OnValueChanged__Tochka_shar_4;
            Tochka_shar_5.ValueChanged += OnValueChanged__Tochka_shar_5;
            Tochka_piramida1.ValueChanged += OnValueChanged__Tochka_piramida1;
            Tochka_piramida3.ValueChanged += OnValueChanged__Tochka_piramida3;
            Tochka_piramida4.ValueChanged += OnValueChanged__Tochka_piramida4;
            Tochka_piramida5.ValueChanged += OnValueChanged__Tochka_piramida5;
            Tochka_piramida6.ValueChanged += OnValueChanged__Tochka_piramida6;
            Tochka_piramida7.ValueChanged += OnValueChanged__Tochka_piramida7;
            Tochka_piramida8.ValueChanged += OnValueChanged__Tochka_piramida8;
            Tochka_piramida9.ValueChanged += OnValueChanged__Tochka_piramida9;
            Tochka_piramida10.ValueChanged += OnValueChanged__Tochka_piramida10;
            c.ValueChanged += OnValueChanged__c;
            Spisok_slagaemikh.ValueChanged += OnValueChanged__Spisok_slagaemikh;
            a.ValueChanged += OnValueChanged__a;
            b.ValueChanged += OnValueChanged__b;

        }

        /// <summary>
        /// Registers the scene's event handlers. Each call gives a source, the event name and the
        /// handler method name, with both names as strings. The source is either an object from
        /// Collection or one of its behaviours fetched with GetBehaviour&lt;T&gt;. Since the names
        /// are plain strings, the compiler does not check them against the events or methods;
        /// renaming a handler means editing its string here. A log marker precedes each
        /// registration.
        /// </summary>
        protected override void Events()
        {
            var logger = BlocklyLogger.EnterScope("0YkxKlU:tu@N`.F^|lAn");
            logger.Log("?dbEHi9UlkDS_L%T_EB+");
            // Object 8 gets a ButtonPressed handler here and a ButtonReleased handler two
            // registrations later. Objects 115, 31 and 53 get the same press and release pairing.
            LogicUtils.AddEventHandler(this, Collection.Get(8), "ButtonPressed", "ButtonPressedHandler1");
            logger.Log("9~cS0yn~}*_71bq^B5ly");
            // Use, not-used and grab events are attached to the object's InteractionBehaviour.
            // Button events are attached to the object returned by Collection.Get itself.
            LogicUtils.AddEventHandler(this, Collection.Get(11).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler1");
            logger.Log("9O3h-c(t8MntLh0a:Df~");
            LogicUtils.AddEventHandler(this, Collection.Get(8), "ButtonReleased", "ButtonReleasedHandler1");
            logger.Log("x;_@#AH?VlKb5.%{E)x?");
            LogicUtils.AddEventHandler(this, Collection.Get(115), "ButtonPressed", "ButtonPressedHandler2");
            logger.Log("60rEj_Ivm?b2cUKbmdIx");
            LogicUtils.AddEventHandler(this, Collection.Get(20).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler2");
            logger.Log("17Whx1d(0c{i`PW^6{hh");
            LogicUtils.AddEventHandler(this, Collection.Get(115), "ButtonReleased", "ButtonReleasedHandler2");
            logger.Log("dBR{VB-F^zGlht{/35/.");
            // Object 20 now has two event sources: its InteractionBehaviour for use, registered
            // above, and its ScaleBehaviour for the end of a common scaling.
            LogicUtils.AddEventHandler(this, Collection.Get(20).GetBehaviour<ScaleBehaviour>(), "OnCommonScalingFinished", "OnCommonScalingFinishedHandler1");
            logger.Log("a@(1k}Yc9(B0+B]Ahr@y");
            // Grab and ungrab of object 26 are registered as a pair on the InteractionBehaviour of
            // the same object.
            LogicUtils.AddEventHandler(this, Collection.Get(26).GetBehaviour<InteractionBehaviour>(), "OnObjectGrabbed", "OnObjectGrabbedHandler1");
            logger.Log("XfvK3%{p1#Wp}xMv7!lI");
            LogicUtils.AddEventHandler(this, Collection.Get(26).GetBehaviour<InteractionBehaviour>(), "OnObjectUnGrabbed", "OnObjectUnGrabbedHandler1");
            logger.Log("[|IgJB~a(DD!yiy7^uMg");
            LogicUtils.AddEventHandler(this, Collection.Get(31), "ButtonPressed", "ButtonPressedHandler3");
            logger.Log("f0b2V$[,$(]O3m[/8u`p");
            LogicUtils.AddEventHandler(this, Collection.Get(31), "ButtonReleased", "ButtonReleasedHandler3");
            logger.Log("a,?Yta8?2g~4oGiK`$k;");
            LogicUtils.AddEventHandler(this, Collection.Get(258).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler3");
            logger.Log("c?~oqV)2P}Sr0v;vsoiE");
            LogicUtils.AddEventHandler(this, Collection.Get(35).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler4");
            logger.Log("I:#QLb9Fo8jXHD,U.X2@");
            // MotionBehaviour sources report the end of a path-targeted movement. The same event
            // is wired for objects 36, 48, 192 and 34, each to its own numbered handler.
            LogicUtils.AddEventHandler(this, Collection.Get(36).GetBehaviour<MotionBehaviour>(), "OnPathTargetedMovementFinished", "OnPathTargetedMovementFinishedHandler1");
            logger.Log("n6]N]g]!}s@k4M{i;6OG");
            LogicUtils.AddEventHandler(this, Collection.Get(48).GetBehaviour<MotionBehaviour>(), "OnPathTargetedMovementFinished", "OnPathTargetedMovementFinishedHandler2");
            logger.Log("*o_uM::O+Dr[Zix_nT:B");
            LogicUtils.AddEventHandler(this, Collection.Get(53), "ButtonPressed", "ButtonPressedHandler4");
            logger.Log("uQd62/?8ngs1%]/$w:Hp");
            LogicUtils.AddEventHandler(this, Collection.Get(53), "ButtonReleased", "ButtonReleasedHandler4");
            logger.Log("^qxrc`N7r5@[gr07!!xc");
            LogicUtils.AddEventHandler(this, Collection.Get(91).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler5");
            logger.Log("CEy|Hgv9cAA[Q8iu=7(+");
            LogicUtils.AddEventHandler(this, Collection.Get(95).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler6");
            logger.Log("z+MUd83t,_,3fPtPo-cE");
            // Binds the first not-used coroutine above to object 93. That handler stops and
            // disables object 73, not object 93.
            LogicUtils.AddEventHandler(this, Collection.Get(93).GetBehaviour<InteractionBehaviour>(), "OnObjectNotUsed", "OnObjectNotUsedHandler1");
            logger.Log("K8SJ-5fh5V?f31nbb~K[");
            LogicUtils.AddEventHandler(this, Collection.Get(90).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler7");
            logger.Log("e^VT)3}Sqt)`*|%@C|~M");
            LogicUtils.AddEventHandler(this, Collection.Get(105).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler8");
            logger.Log("i9jsQM%X7^;+q=w/G%pm");
            LogicUtils.AddEventHandler(this, Collection.Get(118).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler9");
            logger.Log("s%-fu:QBADSEMG==c5}#");
            LogicUtils.AddEventHandler(this, Collection.Get(123).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler10");
            logger.Log("svXGcS:D/JLGQ-l{?g0J");
            // Binds the second not-used coroutine to object 125. That handler stops and disables
            // object 121.
            LogicUtils.AddEventHandler(this, Collection.Get(125).GetBehaviour<InteractionBehaviour>(), "OnObjectNotUsed", "OnObjectNotUsedHandler2");
            logger.Log("3Q)?8bX=o^*Jy4yh%)Z{");
            // The only lookup in this method keyed by a type-name string instead of an integer, so
            // the object is found through the string overload of Collection.Get.
            LogicUtils.AddEventHandler(this, Collection.Get("Varwin.Types.VText_176c93d4d27b4f769e31f784b49afb30.VTextWrapper").GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler11");
            logger.Log("`*GL6%sl8~Q)!g)!j^dA");
            LogicUtils.AddEventHandler(this, Collection.Get(192).GetBehaviour<MotionBehaviour>(), "OnPathTargetedMovementFinished", "OnPathTargetedMovementFinishedHandler3");
            logger.Log("UX=M7s|HT7o[]C$0oM1i");
            LogicUtils.AddEventHandler(this, Collection.Get(34).GetBehaviour<MotionBehaviour>(), "OnPathTargetedMovementFinished", "OnPathTargetedMovementFinishedHandler4");
            logger.Log("By7I3Zsl|pSRe*-U{8.!");
            LogicUtils.AddEventHandler(this, Collection.Get(227).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler12");
            logger.Log("=7yye#+^Ebq*[YSQgmAs");
            LogicUtils.AddEventHandler(this, Collection.Get(247).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler13");
            logger.Log("C/Z1GkaQ~]`A?S|Ci|6z");
            LogicUtils.AddEventHandler(this, Collection.Get(250).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler14");
            logger.Log("U~jOvUQ0A~@*rV]E%x9$");
            LogicUtils.AddEventHandler(this, Collection.Get(260).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler15");
            logger.Log("C*?jK5nCviuBy(29Sx20");
            LogicUtils.AddEventHandler(this, Collection.Get(285).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler16");
            logger.Log("R@`.92sr|}d-sDJT;w`s");
            LogicUtils.AddEventHandler(this, Collection.Get(261).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler17");
            logger.Log("e~{2e=m5p`M,ew=WC8Il");
            LogicUtils.AddEventHandler(this, Collection.Get(263).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler18");
            // Closing the scope after the final registration keeps every marker logged in this
            // method inside one scope.
            BlocklyLogger.ExitScope(logger);
        }
    }
}
