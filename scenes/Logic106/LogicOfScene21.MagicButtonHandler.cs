/*
 * A coroutine use-handler that runs at most one branch of an if/else chain on shared scene
 * variables, and the first test that passes wins. When choose is 1 or 2, it sets button texts,
 * allows WASD movement and sets enemy, and only choice 1 also seeds amout, hpslst, dmglst and
 * arts. Otherwise, a non-empty chestcol draws a random arts entry and raises one stat from it.
 * Failing that, once the magcool deadline has passed, it heals hp up to a level-based cap and
 * starts a new cooldown. The whole body runs inside one logger scope, which is closed at the end.
 */
using Varwin;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using TMPro;
using Varwin.Public;
using Varwin.Core;
using Varwin.Core.Behaviours;
using System.Collections;

namespace Varwin {
    public partial class LogicOfScene21 : SceneLogic {
        private IEnumerator OnObjectUsedHandler1(object hand, Wrapper sender) {
            var logger = BlocklyLogger.EnterScope("${XhjIj:DhOum+3|ANp,");
            logger.Log("#zAdg8@HcX3e_mbkgwmN");
            // Choice 2 skips this seeding and keeps whatever amout, the lists and arts already
            // hold.
            if (VCompare.NotEmpty(VCompare.Equals(choose.Value, 1))) {
                logger.Log("R[^Pn`WDa@sCjXk@.WmS");
                amout.Value = 3250;
                logger.Log(",U.y))uhM+(.8Kq4_eUG");
                hpslst.Value = new List<dynamic> { 30, 35, 20, 45, 15 };
                logger.Log("#I#Xw*IxYDP7@o9id9Xk");
                dmglst.Value = new List<dynamic> { 5, 7, 10, 15, 3 };
                logger.Log("FzUh[)/MX+5|*`TAy}Dw");
                // Each entry is [type code, name, bound]: code 0 feeds def and armor, code 1 feeds
                // pr and weap, code 2 feeds magic and spell. The bound is the second argument of
                // RandomInt when the bonus is rolled, and an entry whose code is not 0, 1 or 2
                // raises nothing.
                arts.Value = new List<dynamic> {new List<dynamic> { 0, "Кольчуга", 5 }, 
 new List<dynamic> { 1, "Экскалибур", 5 }, 
 new List<dynamic> { 2, "Святая вода", 3 }, 
 new List<dynamic> { 2, "Книга целителя", 4 }, 
 new List<dynamic> { 1, "Паспорт", 2 }, 
 new List<dynamic> { 0, "Железная", 5 }, 
 new List<dynamic> { 0, "Кожанка", 4 }, 
 new List<dynamic> { 1, "Железный меч", 5 }};
                logger.Log("rl]YY1#tKPE=w)}F0{zF");
                Collection.Get(22).SetTextBlockly("Магия");
                logger.Log("|ck8ggh%E/,7/kV{+B%9");
                Collection.Get(24).SetTextBlockly("Атака");
                logger.Log("2W;T}3|tP9~r@j-?lP5u");
                Collection.Get(2).IsWasdMovementAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Allowed");
                logger.Log("S#6/CKA|a^;/hkTzx@4k");
                enemy.Value = true;
                logger.Log(".Jx$K|::=soN)ZBffXv[");
                // Resetting choose to 0 lets the next use fall through to the chest or heal tests.
                choose.Value = 0;
            } else if (VCompare.NotEmpty(VCompare.Equals(choose.Value, 2))) {
                logger.Log("Z,6WA3X9-~N5^V]0qG:i");
                Collection.Get(22).SetTextBlockly("Магия");
                logger.Log("W|sZ]eV!0R0=t`,{LXrw");
                Collection.Get(24).SetTextBlockly("Атака");
                logger.Log(".wEZW8$eDL-oN-I!TFZ2");
                Collection.Get(2).IsWasdMovementAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Allowed");
                logger.Log("Y,2kx#a4?@N5W9-Z%@B5");
                enemy.Value = true;
                logger.Log("y5)6(#j9_Q*?=xd@I:.`");
                choose.Value = 0;
            } else if (VCompare.NotEmpty(chestcol.Value)) {
                logger.Log("w0;j4_o*yYcg/K,|7n2D");
                // The roll is 1 to Count and GetItem counts from 0, so art - 1 reads any entry.
                art.Value = VMath.RandomInt(1, arts.Value.Count);
                logger.Log("t4Kj$V8GT8/_}7GB/G/k");
                if (VCompare.NotEmpty(VCompare.Equals(VList.GetItem(VList.GetItem(arts.Value, (art.Value - 1), false), 0, false), 0)))
                {
                    logger.Log("dEetWuG*-BC0V`:H+NL1");
                    // The bonus is RandomInt(5, column 2) added to def, and column 1, the name,
                    // becomes the armor value.
                    def.Value = VMath.Sum(def.Value, VMath.RandomInt(5, VList.GetItem(VList.GetItem(arts.Value, (art.Value - 1), false), 2, false)));
                    logger.Log("}-b83@4)dUt]qGADbXx`");
                    armor.Value = VList.GetItem(VList.GetItem(arts.Value, (art.Value - 1), false), 1, false);
                } else if (VCompare.NotEmpty(VCompare.Equals(VList.GetItem(VList.GetItem(arts.Value, (art.Value - 1), false), 0, false), 1))) {
                    logger.Log("uam,i5c5e8p4LW`#9z,?");
                    pr.Value = VMath.Sum(pr.Value, VMath.RandomInt(5, VList.GetItem(VList.GetItem(arts.Value, (art.Value - 1), false), 2, false)));
                    logger.Log("z!Zhy{}my(3!nxk^avuL");
                    weap.Value = VList.GetItem(VList.GetItem(arts.Value, (art.Value - 1), false), 1, false);
                } else if (VCompare.NotEmpty(VCompare.Equals(VList.GetItem(VList.GetItem(arts.Value, (art.Value - 1), false), 0, false), 2))) {
                    logger.Log("^.hMR;A[!:qmQiWYztn[");
                    magic.Value = VMath.Sum(magic.Value, VMath.RandomInt(5, VList.GetItem(VList.GetItem(arts.Value, (art.Value - 1), false), 2, false)));
                    logger.Log("u)@LIEWNUP!J({1ganXn");
                    spell.Value = VList.GetItem(VList.GetItem(arts.Value, (art.Value - 1), false), 1, false);
                }
                logger.Log("?$V8(Q.f8jcK(x[v7v79");
                // Object 434 goes to a fixed spot, (100, 1, -30), after every chest draw,
                // whichever stat was raised.
                Collection.Get(434).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(100, 1, -30));
                logger.Log("yPI3_m+7x@Bs/f)(5;6|");
                Collection.Get(12).Play();
            } else if (VCompare.NotEmpty(VCompare.LessOrEquals(VMath.Subtraction(magcool.Value, time.Value), 0))) {
                logger.Log("@Yf?r^G0(1[7OwXWpw6G");
                hp.Value = VMath.Sum(hp.Value, magic.Value);
                logger.Log("%+7f.S7x6BM%xqjzbmd*");
                // The cap is 25 * lvl + 75. For example, with lvl 2 the cap is 125, and hp 110
                // plus magic 30 gives 140, which is clamped to 125.
                if (VCompare.NotEmpty(VCompare.GreaterOrEquals(hp.Value, VMath.Sum(VMath.Multiply(25, lvl.Value), 75)))) {
                    logger.Log("*TOLP~[uEI/n|t%ADoYM");
                    hp.Value = VMath.Sum(VMath.Multiply(25, lvl.Value), 75);
                }
                logger.Log("}e{Z.};thkLh:J1W=v7y");
                // The next heal opens 200 time units later, so time 500 sets magcool to 700.
                magcool.Value = VMath.Sum(time.Value, 200);
                logger.Log("|UZBzW.|xNQk5?`t-yZ*");
                Collection.Get(12).Play();
                logger.Log("BO+QPE!40w)PpuU$=Y7(");
                Collection.Get(22).PanelColor = new Color(0.96f, 0.17f, 0.04f, 0.41f);
            }
            // Nothing yields before this point, so the whole handler finishes in the coroutine's
            // first step.
            BlocklyLogger.ExitScope(logger);
            yield break;
        }
    }
}
