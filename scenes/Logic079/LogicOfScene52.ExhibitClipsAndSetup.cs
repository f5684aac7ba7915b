/*
 * Responds to use events in a scene. Ten of the eleven use handlers play one audio object from
 * Collection. The remaining handler activates and presses object 217, then loads another scene.
 * Setup attaches a ValueChanged handler to each of the scene's variables and starts three
 * coroutines: one sets two objects orbiting a third, one has a bot say each phrase held in Erika,
 * and one subscribes a zone-entry handler by name. Every coroutine here opens a logger scope on
 * entry and closes it before finishing, logging between steps.
 */
namespace Varwin
{
    public partial class LogicOfScene52 : SceneLogic
    {
        /// <summary>
        /// Plays object 195 and ends within the same frame. The local Play helper reaches the
        /// object's Play member through dynamic dispatch, so an object without that member fails
        /// only at run time.
        /// </summary>
        private System.Collections.IEnumerator OnObjectUsedHandler8(object hand, Varwin.Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("/J.:wL`%c|kV-Mp}7E.1");
            logger.Log("`vu?M#5LUYtGBQv-_$4a");
            Play(Collection.Get(195));
            // ExitScope comes before yield break, so the scope opened above is closed before the
            // coroutine ends.
            BlocklyLogger.ExitScope(logger);
            yield break;
            dynamic Play(dynamic _audio_)
            {
                _audio_.Play();
                // Returns null only because the helper is declared to return dynamic. The caller
                // ignores the value.
                return null;
            }
        }
        /// <summary>
        /// Uses the same single-step audio pattern as the handler above, with object 208 as the
        /// source.
        /// </summary>
        private System.Collections.IEnumerator OnObjectUsedHandler9(object hand, Varwin.Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("[kc_K*v}Mi^Sczn@4B{9");
            logger.Log("S{_hP!mK,^*FHvS2QNuv");
            Play(Collection.Get(208));
            BlocklyLogger.ExitScope(logger);
            yield break;
            dynamic Play(dynamic _audio_)
            {
                _audio_.Play();
                return null;
            }
        }
        private System.Collections.IEnumerator OnObjectUsedHandler10(object hand, Varwin.Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("koTk^,_Z`fM)_bG)YtUE");
            logger.Log(")e|@9HJ!90Rd46,=cP35");
            Play(Collection.Get(199));
            BlocklyLogger.ExitScope(logger);
            yield break;
            dynamic Play(dynamic _audio_)
            {
                _audio_.Play();
                return null;
            }
        }
        /// <summary>
        /// Plays object 211. Like its neighbours, it does not wait for the clip to finish before
        /// the coroutine ends.
        /// </summary>
        private System.Collections.IEnumerator OnObjectUsedHandler11(object hand, Varwin.Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("D8H:X`C+w!yOg`;hamoS");
            logger.Log("DVegTKg-Wc+1_S{vz[KG");
            Play(Collection.Get(211));
            BlocklyLogger.ExitScope(logger);
            yield break;
            dynamic Play(dynamic _audio_)
            {
                _audio_.Play();
                return null;
            }
        }
        private System.Collections.IEnumerator OnObjectUsedHandler12(object hand, Varwin.Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("Ww2Ee::PS_m|D?q|y0-2");
            logger.Log("R]T!g.u)dgKP_vlj4X$=");
            Play(Collection.Get(202));
            BlocklyLogger.ExitScope(logger);
            yield break;
            dynamic Play(dynamic _audio_)
            {
                _audio_.Play();
                return null;
            }
        }
        private System.Collections.IEnumerator OnObjectUsedHandler13(object hand, Varwin.Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("(/=ILhh90JcQGGi!$!{h");
            logger.Log("YCp1(nWQ:v783/rPcCce");
            Play(Collection.Get(214));
            BlocklyLogger.ExitScope(logger);
            yield break;
            dynamic Play(dynamic _audio_)
            {
                _audio_.Play();
                return null;
            }
        }
        private System.Collections.IEnumerator OnObjectUsedHandler14(object hand, Varwin.Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("_c]0TB5i?n)@cA7y4A5t");
            logger.Log("g1VARLzj?@^*U4#gAc/D");
            Play(Collection.Get(205));
            BlocklyLogger.ExitScope(logger);
            yield break;
            dynamic Play(dynamic _audio_)
            {
                _audio_.Play();
                return null;
            }
        }
        /// <summary>
        /// Unlike the audio handlers, this one waits. It activates object 217, then yields on the
        /// coroutine started from that object's Press result, so the scene load begins only after
        /// the press coroutine completes.
        /// </summary>
        private System.Collections.IEnumerator OnObjectUsedHandler15(object hand, Varwin.Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("TE.Oiz?2)P,ex_0L~C+Z");
            logger.Log("2Y#{Bf^o|aY%S{C^SGP3");
            Collection.Get(217).Activate();
            logger.Log("V7:0{U;.T/AW~:]J).V8");
            // The value of Press is passed to StartCoroutine through dynamic binding, so it must
            // be something StartCoroutine accepts. Any other type fails at run time.
            yield return StartCoroutine(Press(Collection.Get(217)));
            logger.Log("SJm,4I^%^QV{*ta}QD9V");
            // Loads the scene with this fixed id. ExitScope below runs in the same step, after the
            // Load call returns.
            Varwin.Scene.Load("d605fb80-13a7-4f71-b571-bd49624e494f");
            BlocklyLogger.ExitScope(logger);
            dynamic Press(dynamic _button_)
            {
                return _button_.Press();
            }
        }
        /// <summary>
        /// Plays object 234 with the same one-step pattern. Handlers 17 and 18 do the same for
        /// objects 237 and 240.
        /// </summary>
        private System.Collections.IEnumerator OnObjectUsedHandler16(object hand, Varwin.Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("1@EksuuV#JJtMQ#_Nl{F");
            logger.Log("@-m,SGkzqg=ip8wB=g4u");
            Play(Collection.Get(234));
            BlocklyLogger.ExitScope(logger);
            yield break;
            dynamic Play(dynamic _audio_)
            {
                _audio_.Play();
                return null;
            }
        }
        private System.Collections.IEnumerator OnObjectUsedHandler17(object hand, Varwin.Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("vmIpl|tr}BhyL:kHZ(#/");
            logger.Log("%~69KRE!0{?YpGHdtQVK");
            Play(Collection.Get(237));
            BlocklyLogger.ExitScope(logger);
            yield break;
            dynamic Play(dynamic _audio_)
            {
                _audio_.Play();
                return null;
            }
        }
        private System.Collections.IEnumerator OnObjectUsedHandler18(object hand, Varwin.Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("E?s|k|c#X1cbhKcuUfsY");
            logger.Log("SXBvtfdY~0M{eDyPb1ID");
            Play(Collection.Get(240));
            BlocklyLogger.ExitScope(logger);
            yield break;
            dynamic Play(dynamic _audio_)
            {
                _audio_.Play();
                return null;
            }
        }
        protected override void OnPlatformModeChangedToVr()
        {
        }
        protected override void OnPlatformModeChangedToDesktop()
        {
        }
        /// <summary>
        /// Every ValueChanged handler is attached before any coroutine starts. Each StartCoroutine
        /// runs its body up to the first yield at once, so by the time Setup returns the orbit has
        /// been started, the bot's distance is set and its first phrase has been said.
        /// </summary>
        protected override void Setup()
        {
            rezultat_myachei.ValueChanged += OnValueChanged__rezultat_myachei;
            labirint.ValueChanged += OnValueChanged__labirint;
            informatsiya1.ValueChanged += OnValueChanged__informatsiya1;
            informatsiya_reshenie.ValueChanged += OnValueChanged__informatsiya_reshenie;
            informatsiya_2.ValueChanged += OnValueChanged__informatsiya_2;
            Erika.ValueChanged += OnValueChanged__Erika;
            tochka2.ValueChanged += OnValueChanged__tochka2;
            Taimer_test.ValueChanged += OnValueChanged__Taimer_test;
            tochka1.ValueChanged += OnValueChanged__tochka1;
            tochka3.ValueChanged += OnValueChanged__tochka3;
            tochka4.ValueChanged += OnValueChanged__tochka4;
            tochka5.ValueChanged += OnValueChanged__tochka5;
            tochka6.ValueChanged += OnValueChanged__tochka6;
            tochka7.ValueChanged += OnValueChanged__tochka7;
            tochka8.ValueChanged += OnValueChanged__tochka8;
            Taimer_zapushchen.ValueChanged += OnValueChanged__Taimer_zapushchen;
            otvet_1.ValueChanged += OnValueChanged__otvet_1;
            kolichestvo_vernikh_otvetov.ValueChanged += OnValueChanged__kolichestvo_vernikh_otvetov;
            otvet_3.ValueChanged += OnValueChanged__otvet_3;
            otvet_2.ValueChanged += OnValueChanged__otvet_2;
            otvet_4.ValueChanged += OnValueChanged__otvet_4;
            otvet_5.ValueChanged += OnValueChanged__otvet_5;
            Vremya_testa.ValueChanged += OnValueChanged__Vremya_testa;
            // The three coroutines start in this order and run independently. None waits for
            // another.
            StartCoroutine(OrbitTheBalls());
            StartCoroutine(ErikaSaysHerLines());
            StartCoroutine(SubscribeZoneEntered1());
        }
        /// <summary>
        /// Left empty. All subscriptions for this scene are made in Setup.
        /// </summary>
        protected override void Events()
        {
        }
        /// <summary>
        /// Issues the rotate call once for objects 68 and 69, each around the Y axis of object 58
        /// at speed 50. The coroutine does not repeat the call, so keeping the motion going is left
        /// to RotateBehaviour.
        /// </summary>
        private System.Collections.IEnumerator OrbitTheBalls()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("LSW]$#:1=2;.:#F3=jwg");
            logger.Log("g`E_J4=~Bn=uvn3W2M($");
            Collection.Get(68).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour>().RotateAroundAnotherObjectAxisWithSpeed(Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour.Axis.Y, Collection.Get(58), 50);
            logger.Log("p=U/+:-=aQ.dNnaV9-cn");
            Collection.Get(69).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour>().RotateAroundAnotherObjectAxisWithSpeed(Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour.Axis.Y, Collection.Get(58), 50);
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }
        /// <summary>
        /// Sets object 194's minimum object distance to 5, then has that bot say each element of
        /// Erika.Value in order, three seconds apart, and deactivates the bot afterwards.
        /// </summary>
        private System.Collections.IEnumerator ErikaSaysHerLines()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("44SJFt_y4)C:(}6nf4]/");
            logger.Log("UWUD3}R;l@;39wo@B2+m");
            logger.Log("q.?_jJ].!i*VQojz074_");
            ((dynamic)Collection.Get(194)).VarwinBot_bdf38dd8_SetMinObjectDistance(5);
            logger.Log("KOnokX#im!NMv(*)NfsK");
            // The as cast gives null when Erika.Value is not an IEnumerable, and the foreach then
            // throws before any phrase is said. An empty collection skips straight to
            // deactivation.
            foreach (object phrase in Erika.Value as System.Collections.IEnumerable)
            {
                logger.Log("=p*PWw+zj@f7*1};#H;B");
                ((dynamic)Collection.Get(194)).VarwinBot_bdf38dd8_SayTextWith("Эрика", phrase);
                logger.Log("*MG.tU$0Ij+V:-BIc1Dj");
                // Uses realtime seconds, so changes to Unity's time scale do not stretch or shrink
                // the gap between phrases.
                yield return new UnityEngine.WaitForSecondsRealtime(3f);
            }
            logger.Log("a[l`*iy4qiXqyxCTmas{");
            // Runs after the last phrase's wait. For example, with three phrases they are said at
            // 0, 3 and 6 seconds, and the bot is deactivated at about 9 seconds.
            Collection.Get(194).Deactivate();
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }
        /// <summary>
        /// Connects the zone-entry event of object 80 to a handler in this class, once at startup.
        /// </summary>
        private System.Collections.IEnumerator SubscribeZoneEntered1()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("d#2C`+0^lpR,,ezfM~jF");
            logger.Log("4zn/SoS!D0V5!odu2hm@");
            // Both the event and the handler are given as strings, so renaming
            // Zone_0_ObjectEnteredHandler1 or the event requires changing these literals too.
            LogicUtils.AddEventHandler(this, Collection.Get(80), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler1");
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }
    }
}
