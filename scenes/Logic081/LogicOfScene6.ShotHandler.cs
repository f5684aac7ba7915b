/*
 * Fires one projectile per use and, once the per-turn shot limit is passed, resets every
 * projectile and hands the turn to the other player. OnObjectUsedHandler2 reads and writes
 * variables shared across the partial class: the shot counter ProizvedenoVistrelov, the turn
 * counter ochered, the projectile list spisokPatronov and the matching rest points
 * tochkiRaspolozheniyaPatronov. Each action is preceded by a log call inside a logger scope that
 * opens at the start and closes after either branch.
 */
namespace Varwin
{
    public partial class LogicOfScene6 : SceneLogic
    {
        private System.Collections.IEnumerator OnObjectUsedHandler2(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("JT)-wv`?3BKD;o]T}:x+");
            logger.Log("1Bj[gs]9!of)yFg5zmwy");
            // After a reset the counter is 1, so values 1 to 10 each fire a shot, giving ten shots
            // per turn; the use that finds the counter at 11 fires nothing and only resets.
            if (VCompare.NotEmpty(VCompare.Less(ProizvedenoVistrelov.Value, 11)))
            {
                logger.Log("dNqgA?dzE6t,Q`nz^hbT");
                // GetItem counts from 0, so the counter (1 to 10) fires items 0 to 9, the same
                // index - 1 as the reset loop.
                pulya.Value = VList.GetItem(spisokPatronov.Value, ProizvedenoVistrelov.Value - 1, false);
                logger.Log("dxRiyiTvaiz6}kMZc]L4");
                (((dynamic) pulya.Value).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()).SetPosition(((dynamic) Collection.Get(231).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()).Position);
                logger.Log("{)NP$q+I$E|nOf:iI#C#");
                (((dynamic) pulya.Value).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.PhysicsBehaviour>()).GravitySetter = Varwin.Core.Behaviours.ConstructorLib.PhysicsBehaviour.Gravity.Enabled;
                logger.Log("/M)CoJ0-V?-kCQ!,S5JG");
                (((dynamic) pulya.Value).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.PhysicsBehaviour>()).KinematicSetter = Varwin.Core.Behaviours.ConstructorLib.PhysicsBehaviour.Kinematic.Disabled;
                logger.Log("I]00qFXzxRSdM7(n)4R^");
                (((dynamic) pulya.Value).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.PhysicsBehaviour>()).ObstacleSetter = Varwin.Core.Behaviours.ConstructorLib.PhysicsBehaviour.Obstacle.Enabled;
                logger.Log("=]gSv8}s`I}3)x$f6Am$");
                (((dynamic) pulya.Value).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.PhysicsBehaviour>()).ApplyForceInDirectionRelativeTo(SilaVistrela.Value, ((dynamic) Collection.Get(233).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()).Position - ((dynamic) Collection.Get(231).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>()).Position, Varwin.Core.Behaviours.ConstructorLib.PhysicsBehaviour.Relativeness.Self);
                logger.Log("VXd9ch==G(iyM|n7{0xr");
                ((dynamic) Collection.Get(228)).Play();
                logger.Log("?]28[1LE^YI:?17vVteY");
                // Incrementing after the shot makes the next use take the following list item.
                ProizvedenoVistrelov.Value = VMath.Sum(ProizvedenoVistrelov.Value, 1);
            }
            else
            {
                logger.Log("TNl[cW#,GZYWi^YXw}x/");
                // The turn counter changes before the loop so the projectile colours below already
                // match the new player.
                ochered.Value = VMath.Sum(ochered.Value, 1);
                logger.Log("Q4(FFiJs6D^u:K]b0n/}");
                int start = 1;
                // This count comes from the rest-point list but also indexes spisokPatronov, so
                // that list must hold at least as many items.
                dynamic count = ((dynamic) tochkiRaspolozheniyaPatronov.Value).Count;
                int step = System.Math.Abs(1);
                if (start > count)
                {
                    step = -step;
                }

                int index = start;
                // With a count of 1 or more, the loop visits index 1 through count inclusive.
                while (step < 0 ? index >= count : index <= count)
                {
                    logger.Log("gN`HmR+=duUUZJ@_qQ55");
                    // Even ochered gives light blue and odd gives red, the same colours as the
                    // turn text after the loop; e.g. ochered going from 3 to 4 colours every
                    // projectile blue.
                    if (VCompare.NotEmpty(VMath.IsEven(ochered.Value)))
                    {
                        logger.Log("j0EkweDN/=3I]J8?u,I_");
                        VList.GetItem(spisokPatronov.Value, index - 1, false).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.VisualizationBehaviour>().ChangeObjectColor(new UnityEngine.Color(0.1f, 0.8f, 0.99f, 1f));
                    }
                    else
                    {
                        logger.Log("aL8Kc!2N@G,*xi7Zk+3a");
                        VList.GetItem(spisokPatronov.Value, index - 1, false).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.VisualizationBehaviour>().ChangeObjectColor(new UnityEngine.Color(1f, 0f, 0f, 1f));
                    }

                    logger.Log("GB{VQ=]9.-_Y;ilxG%o`");
                    // Each projectile returns to the rest point with the same index, then is
                    // frozen there with gravity off, kinematic on and obstacle off until it is
                    // fired again.
                    VList.GetItem(spisokPatronov.Value, index - 1, false).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().SetPosition(VList.GetItem(tochkiRaspolozheniyaPatronov.Value, index - 1, false).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().Position);
                    logger.Log("Wb~v:I^*Y_QtKO.rD,2_");
                    VList.GetItem(spisokPatronov.Value, index - 1, false).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.PhysicsBehaviour>().GravitySetter = Varwin.Core.Behaviours.ConstructorLib.PhysicsBehaviour.Gravity.Disabled;
                    logger.Log("!Bm4}Mfafprfet(4(/h#");
                    VList.GetItem(spisokPatronov.Value, index - 1, false).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.PhysicsBehaviour>().KinematicSetter = Varwin.Core.Behaviours.ConstructorLib.PhysicsBehaviour.Kinematic.Enabled;
                    logger.Log("jt5;kGFRmBKG@NwE3Q1y");
                    VList.GetItem(spisokPatronov.Value, index - 1, false).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.PhysicsBehaviour>().ObstacleSetter = Varwin.Core.Behaviours.ConstructorLib.PhysicsBehaviour.Obstacle.Disabled;
                    index += step;
                }

                logger.Log("cWf!5)/E/!`]zJ;)=2cF");
                // Resetting to 1 rather than 0 makes the next shot take item 0 through the index -
                // 1 lookup.
                ProizvedenoVistrelov.Value = 1;
                logger.Log("Aj1v}IISPr/~Wp+tc-i.");
                ((dynamic) Collection.Get(232)).Play();
                logger.Log("C-Wa0fNt^zRw7M7;8UV6");
                // An even turn shows the player 2 message in blue, an odd turn the player 1
                // message in red.
                if (VCompare.NotEmpty(VMath.IsEven(ochered.Value)))
                {
                    logger.Log("k_+o^XjSv07Zgih$AyY;");
                    ((dynamic) Collection.Get(35)).TextColorSetter = new UnityEngine.Color(0.1f, 0.8f, 0.99f, 1f);
                    logger.Log("wF68N!~2#cg2u1sewXmn");
                    // Yielding on the started coroutine holds this handler until the text display
                    // finishes, so the logger scope stays open until then.
                    yield return StartCoroutine(((dynamic) Collection.Get(35)).ShowTextWrapper("Очередь игрока №2!"));
                }
                else
                {
                    logger.Log("Wef`$AeH-g:vX):mmT-G");
                    ((dynamic) Collection.Get(35)).TextColorSetter = new UnityEngine.Color(1f, 0f, 0f, 1f);
                    logger.Log("PQ+Q.-ore3qk$:[IZ[*O");
                    yield return StartCoroutine(((dynamic) Collection.Get(35)).ShowTextWrapper("Очередь игрока №1!"));
                }
            }

            // Reached after both branches, so the scope entered at the start is always closed.
            BlocklyLogger.ExitScope(logger);
        }
    }
}
