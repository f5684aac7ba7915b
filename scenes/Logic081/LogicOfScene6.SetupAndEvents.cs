/*
 * Prepares a Varwin scene's shared state and wires its event handlers. PrepareScene runs one inner
 * coroutine that gives the logic variables their starting values, fills four object and text
 * lists, freezes every object in spisokPatronov, and shows SilaVistrela as text before reporting
 * completion. Setup attaches a ValueChanged handler to each of the twelve logic variables and
 * starts eight coroutines. One of those eight runs PokazatDispleiPrivetstviya; each of the other
 * seven registers one named handler on one scene object. The registered handlers are bound by
 * their method names as strings, so renaming a handler also means updating the string passed for
 * it.
 */
namespace Varwin
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using UnityEngine;

    using Varwin.Core.Behaviours.ConstructorLib;


    using Object = System.Object;

    public partial class LogicOfScene6 : SceneLogic
    {
        /// <summary>
        /// Scene-wide logic variables shared by PrepareScene, Setup and the event handlers; pulya
        /// is the only one that PrepareScene leaves without a starting value.
        /// </summary>
        private LogicVariable SchetIgroka1;
        private LogicVariable ochered;
        private LogicVariable SilaVistrela;
        private LogicVariable SchyotIgroka2;
        private LogicVariable pulya;
        private LogicVariable OcheryodnostTablichek;
        private LogicVariable ProizvedenoVistrelov;
        private LogicVariable spisokPatronov;
        private LogicVariable tochkiRaspolozheniyaPatronov;
        private LogicVariable OcheryodnostTekstaTablichek;
        private LogicVariable tekstTablichek;
        private LogicVariable tochkiRaspolozheniyaMoneti;

        protected override IEnumerator PrepareScene()
        {
            // Counts inner coroutines still running; the local function captures this variable, so
            // its decrement is seen by the wait loop below.
            int runningCoroutinesCounter = 0;

            runningCoroutinesCounter++;
            StartCoroutine(Start__CoroutineWrapper());
            IEnumerator Start__CoroutineWrapper()
            {
                IBlocklyLogger logger = BlocklyLogger.EnterScope("_nsk!zYFMSb8VGhKrmAT");
                logger.Log("ZW!?HeH[8CI1/%oBP!Ya");
                logger.Log("(^Ymr2NC=]C~EJWsc*CX");

                // Starting state: ochered, ProizvedenoVistrelov and both display-order counters
                // begin at 1, both player scores at 0, and SilaVistrela at 20, which is shown on
                // object 51 at the end of this coroutine.
                ochered.Value = 1;
                 logger.Log("]$BE7j@:@oEkuW^ZE?;u");

                SchetIgroka1.Value = 0;
                 logger.Log("VN4+A_:h@VTMFj%)oQpz");

                SchyotIgroka2.Value = 0;
                 logger.Log("VGBs8)CN.+ST0dRGJL+%");

                ProizvedenoVistrelov.Value = 1;
                 logger.Log("oD-:r,=KY`{-e!Clnut|");

                SilaVistrela.Value = 20;
                 logger.Log("3#Yg7ypR?L,?%hPZOmxd");

                OcheryodnostTablichek.Value = 1;
                 logger.Log("iax_AgnRziv{qQl@*toP");

                OcheryodnostTekstaTablichek.Value = 1;
                 logger.Log("B6SQD%{9~Nr,}}Uc6^,p");

                // Ten objects taken from ids 22–30 and 241–249; the loop below changes the physics
                // of each of them.
                spisokPatronov.Value = new List<Object> { Collection.Get(22), Collection.Get(24), Collection.Get(26), Collection.Get(28), Collection.Get(30), Collection.Get(241), Collection.Get(243), Collection.Get(245), Collection.Get(247), Collection.Get(249) };
                 logger.Log("{IH/%bJC0f^82dQ0[5yU");

                // Also ten entries (ids 36–44 and 251–259), listed in the same order as
                // spisokPatronov, so entry n of each list sits at the same index.
                tochkiRaspolozheniyaPatronov.Value = new List<Object> { Collection.Get(36), Collection.Get(38), Collection.Get(40), Collection.Get(42), Collection.Get(44), Collection.Get(251), Collection.Get(253), Collection.Get(255), Collection.Get(257), Collection.Get(259) };
                 logger.Log("u,vw=?]TJv=,@lz/FS:Q");

                // Ten object references with even ids from 54 to 72.
                tochkiRaspolozheniyaMoneti.Value = new List<Object> { Collection.Get(54), Collection.Get(56), Collection.Get(58), Collection.Get(60), Collection.Get(62), Collection.Get(64), Collection.Get(66), Collection.Get(68), Collection.Get(70), Collection.Get(72) };
                 logger.Log("w3QD@*T,=_Rsh:[vYk*[");

                // Five display strings stored as Object so the list has the same element type as
                // the other list variables; \n line breaks inside the strings are kept.
                tekstTablichek.Value = new List<Object>{ "Приветствую бойцы на нашем новом сверх-реалистичном полигоне!\n\n\nНажмите на табличку чтобы продолжить", "Ваша задача - стрелять по очереди по мишеням из пушек, что за табличками, кто первый собьёт 10 мишеней - победил.", "Чтобы взять пушки в руки необходимо поднести к ним контроллеры и нажать на кнопки что под средним и безымянным пальцами, а для стрельбы используйте кнопку под указательным пальцем.", "Силу выстрела можете менять нажимая на кнопки, что на столе. Левая ослабит выстрел, правая усилит.", "Оставшиеся выстрелы и счет будут видны вооон на той остановке слева. Удачи!" };
                 logger.Log("A_4K)gw]0.K!-]A@lbzC");

                // Makes every object in spisokPatronov kinematic and non-obstacle with gravity
                // off, so none of them falls or blocks others before the game acts on them.
                foreach (var item in spisokPatronov.Value)
                {
                    logger.Log("3qltFD,Apw`(ykCwXZ5%");

                    item.GetBehaviour<PhysicsBehaviour>().GravitySetter = PhysicsBehaviour.Gravity.Disabled;
                    logger.Log(")cfjjM+Y.dfsnR0_Nz]P");

                    item.GetBehaviour<PhysicsBehaviour>().KinematicSetter = PhysicsBehaviour.Kinematic.Enabled;
                    logger.Log("0W!,7nBh$Bn)5qH9.SF?");

                    item.GetBehaviour<PhysicsBehaviour>().ObstacleSetter = PhysicsBehaviour.Obstacle.Disabled;
                }
                 logger.Log("TyE0_TJlkweS}XUw@yJr");

                // Waits until object 51 has finished showing the current SilaVistrela value (20 at
                // this point) as text, so preparation reports done only after that display is set.
                yield return StartCoroutine(Collection.Get(51).Text(SilaVistrela.Value));

                // The scope is closed before the counter drops, so logging for this block ends
                // before PrepareScene can finish.
                BlocklyLogger.ExitScope(logger);
                runningCoroutinesCounter--;
                yield return null;
            }

            // Polls once per frame until the inner coroutine has decremented the counter back to
            // 0.
            while (runningCoroutinesCounter > 0)
            {
                yield return null;
            }

            // Yields true as the final value once all preparation work has finished.
            yield return true;
        }

        protected override void OnPlatformModeChangedToVr()
        {
        }

        protected override void OnPlatformModeChangedToDesktop()
        {
        }

        protected override void Setup()
        {
            // Subscribes one handler per logic variable; a value assigned afterwards raises that
            // variable's handler.
            SchetIgroka1.ValueChanged += OnValueChanged__SchetIgroka1;
            ochered.ValueChanged += OnValueChanged__ochered;
            SilaVistrela.ValueChanged += OnValueChanged__SilaVistrela;
            SchyotIgroka2.ValueChanged += OnValueChanged__SchyotIgroka2;
            pulya.ValueChanged += OnValueChanged__pulya;
            OcheryodnostTablichek.ValueChanged += OnValueChanged__OcheryodnostTablichek;
            ProizvedenoVistrelov.ValueChanged += OnValueChanged__ProizvedenoVistrelov;
            spisokPatronov.ValueChanged += OnValueChanged__spisokPatronov;
            tochkiRaspolozheniyaPatronov.ValueChanged += OnValueChanged__tochkiRaspolozheniyaPatronov;
            OcheryodnostTekstaTablichek.ValueChanged += OnValueChanged__OcheryodnostTekstaTablichek;
            tekstTablichek.ValueChanged += OnValueChanged__tekstTablichek;
            tochkiRaspolozheniyaMoneti.ValueChanged += OnValueChanged__tochkiRaspolozheniyaMoneti;

            // Each coroutine is started without waiting, so all eight begin in this order within
            // the same Setup call.
            StartCoroutine(__Coroutine1__WhenThePhaseStarts());
            StartCoroutine(__Coroutine2__WhenTheObjectIsClicked());
            StartCoroutine(__Coroutine3__WhenTheTriggerVolumeHasAnObject());
            StartCoroutine(__Coroutine4__WhenAButtonIsPressed());
            StartCoroutine(__Coroutine5__WhenAButtonIsPressed());
            StartCoroutine(__Coroutine6__WhenACollisionWithAnObjectStarts());
            StartCoroutine(__Coroutine7__WhenTheObjectIsClicked());
            StartCoroutine(__Coroutine8__WhenTheObjectIsClicked());
        }

        /// <summary>
        /// Left empty; event handlers are attached by the coroutines started in Setup.
        /// </summary>
        protected override void Events()
        {
        }

        // When the phase starts
        IEnumerator __Coroutine1__WhenThePhaseStarts()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("|ciUJSkRjHGf^h,e{3Wk");
            logger.Log("Z;s@AR|AHn[Gr+.PpWML");
            logger.Log("zA}Kp)~iLDbm8_k9jEhX");
            // Runs PokazatDispleiPrivetstviya and does not close the logging scope until that
            // coroutine finishes.
            yield return this.StartCoroutine(PokazatDispleiPrivetstviya());

            BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        // When the object is clicked
        IEnumerator __Coroutine2__WhenTheObjectIsClicked()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("U@3tL*Z2n+KFqoGetja,");
            logger.Log("*)LZSDkCH#X_h$!f3zZ#");

            // Binds OnObjectUsedHandler1 by name to the OnObjectUsed event of object 209's
            // InteractionBehaviour.
            LogicUtils.AddEventHandler(this, Collection.Get(209).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler1");

            BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        // When the trigger volume has an object
        IEnumerator __Coroutine3__WhenTheTriggerVolumeHasAnObject()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("tBOkmoLa#llyFCs8m%2l");
            logger.Log("Bb.]zR,ykg@5~xFbv{|J");
            // Binds Zone_0_ObjectEnteredHandler1 by name to the Zone_0_ObjectEntered event of
            // object 201 itself, not one of its behaviours.
            LogicUtils.AddEventHandler(this, Collection.Get(201), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler1");

            BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        // When a Button is pressed
        IEnumerator __Coroutine4__WhenAButtonIsPressed()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("A537v0y4^QDewj1#-D1v");
            logger.Log("EI:xs-{XA;,.8mCSsFN|");
            // Object 48's ButtonPressed event goes to ButtonPressedHandler1; the next coroutine
            // attaches ButtonPressedHandler2 to object 50 in the same way.
            LogicUtils.AddEventHandler(this, Collection.Get(48), "ButtonPressed", "ButtonPressedHandler1");

            BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        // When a Button is pressed
        IEnumerator __Coroutine5__WhenAButtonIsPressed()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("jm]k44nU=(*N5JvkllZg");
            logger.Log("hO5G1XV5,20GbKz{2!.E");
            LogicUtils.AddEventHandler(this, Collection.Get(50), "ButtonPressed", "ButtonPressedHandler2");

            BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        // When a collision with an object starts
        IEnumerator __Coroutine6__WhenACollisionWithAnObjectStarts()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("{@o:c)NOPK%eEwWu@Mx}");
            logger.Log("Wt+6rR(55UpVB,3isdQ:");
            // Binds CollisionEnterHandler1 by name to the CollisionEnter event of object 225.
            LogicUtils.AddEventHandler(this, Collection.Get(225), "CollisionEnter", "CollisionEnterHandler1");

            BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        // When the object is clicked
        IEnumerator __Coroutine7__WhenTheObjectIsClicked()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("t-Co}[kBB`#jJPRW[jkh");
            logger.Log("9#7{j$v*9^yOgsG/-Op~");

            // Same pattern as object 209, but for object 226 with OnObjectUsedHandler2.
            LogicUtils.AddEventHandler(this, Collection.Get(226).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler2");

            BlocklyLogger.ExitScope(logger);
            yield return null;
        }

        // When the object is clicked
        IEnumerator __Coroutine8__WhenTheObjectIsClicked()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("6l;Eb2ckGZoRkC(XK^SD");
            logger.Log("YPOPjw+VW~D22qnc-%XN");

            // Same pattern again for object 235, sending its OnObjectUsed event to
            // OnObjectUsedHandler3.
            LogicUtils.AddEventHandler(this, Collection.Get(235).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler3");

            BlocklyLogger.ExitScope(logger);
            yield return null;
        }
    }
}
