/*
 * Handlers react to scene objects being used by showing and hiding groups of objects fetched from
 * Collection by integer id, writing the shared variables chainik, svet, temperatura and asistent,
 * and sometimes pausing in real time. Several handlers form open/choose pairs: one hides the group
 * 143–159 and activates a set of three or five objects, and another stores a value and hides that
 * set again (161/163/165 with svet, 194/196/198 with asistent, 167–175 with temperatura). Handler6
 * runs a gated timed sequence on objects 157, 380 and 400, and Handler17 loads another scene after
 * a one-second pause. Every handler opens a BlocklyLogger scope on entry and closes it as its last
 * step, logging a marker before most steps.
 */
using System.Collections;
using UnityEngine;

namespace Varwin
{
    public partial class LogicOfScene10 : SceneLogic
    {
        /// <summary>
        /// Runs a timed sequence gated by the check of chainik against 0. chainik is raised to 1
        /// before the first wait, so a second use during the roughly 40-second run, or any time
        /// after it, skips straight to ExitScope. Nothing in this handler sets chainik back to 0.
        /// </summary>
        private IEnumerator OnObjectUsedHandler6(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("QwL+A~A(1:Rg1:+9NpLV");
            logger.Log("1Lo%8!V~kC;=9qOX;-73");
            if (VCompare.NotEmpty(VCompare.Equals(0, chainik.Value)))
            {
                logger.Log("[`?7Xk6Hp!8M}O~[=FnH");
                // Example: chainik goes from 0 to 1 here, before any yield, so the gate is already
                // closed while the waits below are pending.
                chainik.Value = VMath.Sum(chainik.Value, 1);
                logger.Log("[@xE:aG:i6OATFD^$FG9");
                ((dynamic)Collection.Get(157)).Play();
                logger.Log("!Bq5lRRu`UH~W]r({_e)");
                // WaitForSecondsRealtime counts unscaled time, so Time.timeScale neither stretches
                // nor freezes this 10-second pause.
                yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(10));
                logger.Log("N;m9VEh#Go`.~@{9b((q");
                // Yielding the StartCoroutine result makes this handler wait until SetStateOn's
                // coroutine finishes. Object 157 is stopped only after 380 has completed that
                // switch.
                yield return StartCoroutine(((dynamic)Collection.Get(380)).SetStateOn());
                logger.Log("9Yx)61^.4ZwsNVhyG#[X");
                ((dynamic)Collection.Get(157)).Stop();
                logger.Log("1wxQ]t|+}hAb|}?gP{jq");
                ((dynamic)Collection.Get(400)).Play();
                logger.Log("k]{dV@f~8R5uPO6QXZ~?");
                // Object 400 keeps playing through this 30-second pause; this handler never stops
                // it, and only 380 is switched off afterwards.
                yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(30));
                logger.Log("a:)O*#OUY`!x78pMG~zu");
                yield return StartCoroutine(((dynamic)Collection.Get(380)).SetStateOff());
            }

            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Hides the same seven objects (147, 143, 145, 149, 151, 153, 159) that Handler9,
        /// Handler12 and Handler14 hide, but opens nothing in their place. It ends in the same
        /// frame through yield break.
        /// </summary>
        private IEnumerator OnObjectUsedHandler7(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope(")hdWUbsR.PNtv+}XL{6U");
            logger.Log("{gP[-mj^{v}f[h#8-fU4");
            Collection.Get(147).Deactivate();
            logger.Log("Dv9CK0S_}_wLI8eE;5WW");
            Collection.Get(143).Deactivate();
            logger.Log("Xo|E%IO:^hCG@B}05@oI");
            Collection.Get(145).Deactivate();
            logger.Log("8-Uk?*`po{Z{?rCp43wL");
            Collection.Get(149).Deactivate();
            logger.Log("%F.iW|:H+,D6t3Huq%2+");
            Collection.Get(151).Deactivate();
            logger.Log("(G-6YhnRlI]y0MMvH=Q*");
            Collection.Get(153).Deactivate();
            logger.Log("ps%7RAGC,Say;?Fbep}[");
            Collection.Get(159).Deactivate();
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        /// <summary>
        /// Stores choice 1 in svet and hides 161, 163 and 165, the set Handler9 opens. Handler10
        /// and Handler11 do the same with 2 and 3, so svet holds the value from whichever of the
        /// three ran last.
        /// </summary>
        private IEnumerator OnObjectUsedHandler8(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("mpLR3oD!%Gj=pQBfli=-");
            logger.Log("jcN+%k~v_,MQ0Wf5dH7~");
            svet.Value = 1;
            logger.Log("e=^fRfg:qWLupF29Iy05");
            Collection.Get(161).Deactivate();
            logger.Log("-NdjiQei84tJ!Uk]Ykr?");
            Collection.Get(163).Deactivate();
            logger.Log("P#clfN+1CO]b?TmA/+`B");
            Collection.Get(165).Deactivate();
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        /// <summary>
        /// Replaces the seven-object group with the choice set whose handlers (8, 10, 11) write
        /// svet. All hides run before the activations, in one frame. No handler in this file
        /// reactivates the seven hidden objects.
        /// </summary>
        private IEnumerator OnObjectUsedHandler9(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("~3(yxO5KbbnvKB2XPj.S");
            logger.Log("E0AgIK^C2=P`k^$75(ui");
            Collection.Get(147).Deactivate();
            logger.Log("{|fGFR:re=uH,wp$|BQ,");
            Collection.Get(143).Deactivate();
            logger.Log("(7QNfm@Na#E*:T:7g%O1");
            Collection.Get(145).Deactivate();
            logger.Log("i0Qf4@y?8#_N_ZEeR)fX");
            Collection.Get(149).Deactivate();
            logger.Log("n/lvi6:.#/oT|)-GUft,");
            Collection.Get(151).Deactivate();
            logger.Log("lJS4UqaZu|)*PX@svaCz");
            Collection.Get(153).Deactivate();
            logger.Log("V.cK$Ubc}-XAj;2u5BId");
            Collection.Get(159).Deactivate();
            logger.Log("2[)B)q:2sf9s2elliQAt");
            Collection.Get(161).Activate();
            logger.Log("H+Am|+`hEJYaxRWq*J.8");
            Collection.Get(163).Activate();
            logger.Log("Y=k2@pMp*FWF+Oeb5Zk|");
            Collection.Get(165).Activate();
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        /// <summary>
        /// Same steps as Handler8, except that svet becomes 2.
        /// </summary>
        private IEnumerator OnObjectUsedHandler10(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("+,KWtBH?DS0tBDNutc;R");
            logger.Log("a=LkT?Y2Er2p$K4$_^|o");
            svet.Value = 2;
            logger.Log("~?~Q~C2FtH0lR^L{qd*s");
            Collection.Get(161).Deactivate();
            logger.Log("%]LCp)L-6Pn{@x5~V#+l");
            Collection.Get(163).Deactivate();
            logger.Log("g+4]**E1u;XIuU[R;_Zd");
            Collection.Get(165).Deactivate();
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        /// <summary>
        /// Same steps as Handler8, except that svet becomes 3.
        /// </summary>
        private IEnumerator OnObjectUsedHandler11(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("Hav~WEfwNVmk3XP]g0gL");
            logger.Log("dGr^_yQg!OYst$)yz?;%");
            svet.Value = 3;
            logger.Log("W+7KgyWdLD6o5wMldXw/");
            Collection.Get(161).Deactivate();
            logger.Log("6LF|c5Qy*G!toqYqXOXL");
            Collection.Get(163).Deactivate();
            logger.Log("c@El3RkK)?:ocIc}Z!E:");
            Collection.Get(165).Deactivate();
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        /// <summary>
        /// Hides the seven-object group and shows 194, 196 and 198. Handler15 later stores asistent
        /// and hides that set again.
        /// </summary>
        private IEnumerator OnObjectUsedHandler12(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("i3_Mjz+VAi_hz+i9dabw");
            logger.Log("a?!CEdRE)n?%N}+Je.[E");
            Collection.Get(147).Deactivate();
            logger.Log("P_HaZfUgE;J$,5qmc1^a");
            Collection.Get(143).Deactivate();
            logger.Log("ksl6eoM50%.kU#_RRwf.");
            Collection.Get(145).Deactivate();
            logger.Log("r/OGFbTVv`7o,F%DtLjT");
            Collection.Get(149).Deactivate();
            logger.Log(")*C9@eUN80C.okq`?:2=");
            Collection.Get(151).Deactivate();
            logger.Log("ZWqhg_B(?n`R|sA`X!Wf");
            Collection.Get(153).Deactivate();
            logger.Log("W!I#e][HAGI,IS@$[8#l");
            Collection.Get(159).Deactivate();
            logger.Log("CK+2T!%ljHWM=Yf(/+Hp");
            Collection.Get(194).Activate();
            logger.Log(")^~WYY3%I5?{i(5OI9l6");
            Collection.Get(196).Activate();
            logger.Log("y:g6AH[`W|0f.BuRVenp");
            Collection.Get(198).Activate();
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        /// <summary>
        /// Closes the five-object set 167–175 opened by Handler14 and leaves temperatura unchanged,
        /// unlike Handler18. Handler16 performs exactly the same steps.
        /// </summary>
        private IEnumerator OnObjectUsedHandler13(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("V8=]_yT?WY?GM%)5#~^e");
            logger.Log("H@|^E7G+s!^!xa?(;tW,");
            Collection.Get(167).Deactivate();
            logger.Log("c*8O[[-%Yg~EA*9wwlC^");
            Collection.Get(169).Deactivate();
            logger.Log(",afMPskZ[hV/95Hn%YKX");
            Collection.Get(171).Deactivate();
            logger.Log("e}5]Akw!(}-hM%LqdbY?");
            Collection.Get(173).Deactivate();
            logger.Log("v`5O0frCR1iIob5Iv^*[");
            Collection.Get(175).Deactivate();
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        /// <summary>
        /// Hides the seven-object group, shows 167–175, and then, after a one-second pause, writes
        /// the current temperatura into 167's text. The pause means the text is set on an object
        /// that has already been active for a second.
        /// </summary>
        private IEnumerator OnObjectUsedHandler14(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("*xGkhm{wL$`iZ^U*R?]r");
            logger.Log("f)FI8,z;n*pPvKb:`AJg");
            Collection.Get(147).Deactivate();
            logger.Log("S21w/t`0:~Dn?q-.C+ON");
            Collection.Get(143).Deactivate();
            logger.Log("MN7.=21{iQ4)1D!4L0.5");
            Collection.Get(145).Deactivate();
            logger.Log("e^4]y%jnz[q^K#W*N-P$");
            Collection.Get(149).Deactivate();
            logger.Log("NFV]+8,6=c3ikkj!?m./");
            Collection.Get(151).Deactivate();
            logger.Log("NVoRNU|G`JU/MfUOx+UC");
            Collection.Get(153).Deactivate();
            logger.Log("pMyuTI3EGE}71Xy.1bR^");
            Collection.Get(159).Deactivate();
            logger.Log("H+Lq;!W^3_FnELoIOymp");
            Collection.Get(167).Activate();
            logger.Log("6;Vz:fo7|v]|kIyj25V*");
            Collection.Get(169).Activate();
            logger.Log("!m~0_a-wgW#O/M{,TCj,");
            Collection.Get(171).Activate();
            logger.Log("$~i!+QsCP:EocHwOaR?X");
            Collection.Get(173).Activate();
            logger.Log("K#V-76/J/E~pWSx}oyT1");
            Collection.Get(175).Activate();
            logger.Log("@qP@4,9u9T+)7zYb.IUz");
            yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
            // Object 167 is cast to dynamic, so SetTextBlockly is resolved at runtime. The label
            // is the fixed prefix followed by temperatura; with temperatura 22, the prefix is
            // followed by 22. The value is read once, so later changes appear only when Handler14
            // runs again.
            logger.Log("T|XS8}CfH1D:t$na/wUZ");
            ((dynamic)Collection.Get(167)).SetTextBlockly(VString.Concat("Температура в доме: ", temperatura.Value));
            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Stores 3 in asistent and hides the set 194/196/198 opened by Handler12. No other handler
        /// in this file writes asistent.
        /// </summary>
        private IEnumerator OnObjectUsedHandler15(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("Dakh[t@SsNjt|Tvphp6.");
            logger.Log("dL/_2;8x.8-hV/^SB7WO");
            // asistent is assigned before the objects are hidden, so the value is in place even if
            // those hides affect other code.
            asistent.Value = 3;
            logger.Log("m?4@eNby!L6p=ZlP2[oS");
            Collection.Get(194).Deactivate();
            logger.Log("N8K8Z|]O%t8}t?_`JmIV");
            Collection.Get(196).Deactivate();
            logger.Log("viGl5;^4p$-.e`X`RY!#");
            Collection.Get(198).Deactivate();
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        /// <summary>
        /// Same steps as Handler13: hides 167–175 without changing temperatura.
        /// </summary>
        private IEnumerator OnObjectUsedHandler16(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("3s3G#Ss/g_1#EP|#FGXT");
            logger.Log("ztE+@EL2!.cF$S:k.z#0");
            Collection.Get(167).Deactivate();
            logger.Log("dd3?i|ghE44tGdvZu0ij");
            Collection.Get(169).Deactivate();
            logger.Log("@%H5*vf)cF`m{`Zz6C6x");
            Collection.Get(171).Deactivate();
            logger.Log("tLgDDqp@s4fhQi(Toplp");
            Collection.Get(173).Deactivate();
            logger.Log("Bj)$M1(8yOdG$vH2uXZN");
            Collection.Get(175).Deactivate();
            BlocklyLogger.ExitScope(logger);
            yield break;
        }

        /// <summary>
        /// Waits one real-time second, then calls Scene.Load with a fixed identifier string.
        /// ExitScope is the last step, after Load has been called.
        /// </summary>
        private IEnumerator OnObjectUsedHandler17(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("mr.Ro#oalVFt!eSIt,fS");
            logger.Log("I,djr77[Qgvd8?yK{nG:");
            yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
            logger.Log("UJ?6@/gfXj2f]QiKOy8y");
            Scene.Load("45947c30-7a8c-4ded-b132-14ec2c99e382");
            BlocklyLogger.ExitScope(logger);
        }

        /// <summary>
        /// Raises temperatura by 2 and closes the 167–175 set, so Handler14 shows the new value the
        /// next time it opens the set.
        /// </summary>
        private IEnumerator OnObjectUsedHandler18(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("@_h#5o$F//058k{/Ez^l");
            logger.Log("x{1#FI(nNEa;97NKjZk9");
            // Example: temperatura 20 becomes 22, then 24 on the next use. This handler sets no
            // upper bound, so repeated uses keep adding 2.
            temperatura.Value = VMath.Sum(temperatura.Value, 2);
            logger.Log("`CR-Ozl6%2OeVtoR,=1,");
            Collection.Get(167).Deactivate();
            logger.Log("U#%2uFT;NA#?MP?Wvw(f");
            Collection.Get(169).Deactivate();
            logger.Log("!8]|I6$aMa3YDi^TAuMK");
            Collection.Get(171).Deactivate();
            logger.Log(":{R@jjj#@GudN]=LrA5v");
            Collection.Get(173).Deactivate();
            logger.Log("4uAzU{xMgzL=:7Db!Gi}");
            Collection.Get(175).Deactivate();
            BlocklyLogger.ExitScope(logger);
            yield break;
        }
    }
}
