/*
 * Runs an endless coroutine that, on each pass, tests six collection objects in a fixed order for
 * whether they contain object 313. For each hit it sets opa.Value to 1, moves object 313 through
 * its MotionBehaviour and pauses one real-time second; each miss sets opa.Value to 0, so after a
 * pass it holds only the last test's result. Each move finishes before the next test runs, so a
 * move in one test can change what later tests in the same pass see.
 */
using System.Collections.Generic;
using UnityEngine;
using Varwin;
using System.Collections;
using Varwin.Types;
using Varwin.Core.Behaviours.ConstructorLib;

namespace Varwin
{
	public partial class LogicOfScene12: SceneLogic
	{
		/// <summary>
		/// It must be started with StartCoroutine and never ends on its own, so it runs until it is
		/// stopped or its owner is destroyed.
		/// </summary>
		private IEnumerator MoveObjectRoutine()
		{
			BlocklyLogger logger = BlocklyLogger.EnterScope("kjf^,$)jFly~:PNDSpv4");
			logger.Log("/Vu2miS}@MX9h/k6;.SQ");
			while (true)
			{
				logger.Log("wl0mVvf,b@1~eH9C3QxM");
				// IsContainObject is resolved at run time through dynamic, and VCompare.NotEmpty
				// turns its result into the branch condition.
				if (VCompare.NotEmpty(((dynamic)this.Collection.Get(317)).IsContainObject(this.Collection.Get(313))))
				{
					logger.Log("Etoa:fLEaZk,)/}qC_|J");
					this.opa.Value = 1;
					logger.Log("U;EH)/W{uZ5!aPOnMk!9");
					// Yielding on the started coroutine holds this loop until the move completes.
					// The following wait uses real time, so it ignores Time.timeScale.
					yield return this.StartCoroutine(((dynamic)this.Collection.Get(313).GetBehaviour<MotionBehaviour>())
					.MoveByAxisAtDistance(MotionBehaviour.Axis.X, 2, -2));
					logger.Log("FiO!,Pjo]FfthPU4$,U+");
					yield return new WaitForSecondsRealtime(1f);
				}
				else
				{
					logger.Log("j?bX2;79K;d!k8%2A8.D");
					this.opa.Value = 0;
				}
				logger.Log("g3Focp*U8Khrs{A[X~qn");
				if (VCompare.NotEmpty(((dynamic)this.Collection.Get(315)).IsContainObject(this.Collection.Get(313))))
				{
					logger.Log("6yHsjj?QzPkqNK2IVoeG");
					this.opa.Value = 1;
					logger.Log("DMx@L]5H_5)/@W:@-ZZ/");
					yield return this.StartCoroutine(((dynamic)this.Collection.Get(313).GetBehaviour<MotionBehaviour>())
					.MoveByAxisAtDistance(MotionBehaviour.Axis.X, 2, -2));
					logger.Log("iG02W.~u1iZ=taU;ABG(");
					yield return new WaitForSecondsRealtime(1f);
				}
				else
				{
					logger.Log("k}ii,$zCQ58Ji+aXpqY_");
					this.opa.Value = 0;
				}
				logger.Log("t5^HDtQq/6s]}uZWV!u(");
				if (VCompare.NotEmpty(((dynamic)this.Collection.Get(321)).IsContainObject(this.Collection.Get(313))))
				{
					logger.Log("6OK3h3k/C5{jp`{7%?:q");
					this.opa.Value = 1;
					logger.Log("k,|os@$/,Ye-u3vDm3Pd");
					yield return this.StartCoroutine(((dynamic)this.Collection.Get(313).GetBehaviour<MotionBehaviour>())
					.MoveByAxisAtDistance(MotionBehaviour.Axis.X, 2, -2));
					logger.Log(",L-$bm(HS}6Y(WK^XBNb");
					yield return new WaitForSecondsRealtime(1f);
				}
				else
				{
					logger.Log(",1_r-sI+4Nx=0#;jqs=U");
					this.opa.Value = 0;
				}
				logger.Log("%k233BoWF:.0+2~w7UP-");
				if (VCompare.NotEmpty(((dynamic)this.Collection.Get(319)).IsContainObject(this.Collection.Get(313))))
				{
					logger.Log("iCQL=XNH!I}bC/v%jEhd");
					this.opa.Value = 1;
					logger.Log("xI(h4Y%onpc37}P67]TU");
					// Only this test adds a half-second real-time pause before the move.
					yield return new WaitForSecondsRealtime(0.5f);
					logger.Log("f/w=f!Y~=^70#9mR[6gZ");
					yield return this.StartCoroutine(((dynamic)this.Collection.Get(313).GetBehaviour<MotionBehaviour>())
					.MoveByAxisAtDistance(MotionBehaviour.Axis.X, 2, -2));
					logger.Log("%[8UQD7..f6=rG2hRR6{");
					yield return new WaitForSecondsRealtime(1f);
				}
				else
				{
					logger.Log("FUvD%%_R[f:EFe|Y[l+}");
					this.opa.Value = 0;
				}
				logger.Log("oxBpp4[kf#jDA~a`{Qo`");
				if (VCompare.NotEmpty(((dynamic)this.Collection.Get(322)).IsContainObject(this.Collection.Get(313))))
				{
					logger.Log("/~-ap%8b-O$C+B*%Wl$v");
					this.opa.Value = 1;
					logger.Log("@dHAWo}+r$/x4f[_2,TY");
					// This test and the next one move along Y, here with -2 as the last argument
					// and below with 2. The first four tests use X with -2.
					yield return this.StartCoroutine(((dynamic)this.Collection.Get(313).GetBehaviour<MotionBehaviour>())
					.MoveByAxisAtDistance(MotionBehaviour.Axis.Y, 2, -2));
					logger.Log("NHBRj37vsgi6~`X!6b3a");
					yield return new WaitForSecondsRealtime(1f);
				}
				else
				{
					logger.Log("6P7bmh{X!YxXaa6ERhg4");
					this.opa.Value = 0;
				}
				logger.Log("F:=HuADwfJKrqvi|b?o@");
				if (VCompare.NotEmpty(((dynamic)this.Collection.Get(419)).IsContainObject(this.Collection.Get(313))))
				{
					logger.Log("Y5z9s$JiV`05woq4)S*i");
					this.opa.Value = 1;
					logger.Log("zOSJrGwH3IPk)P^2g.V)");
					yield return this.StartCoroutine(((dynamic)this.Collection.Get(313).GetBehaviour<MotionBehaviour>())
					.MoveByAxisAtDistance(MotionBehaviour.Axis.Y, 2, 2));
					logger.Log("Rz]I-d~;-=*R/:8}L-,}");
					yield return new WaitForSecondsRealtime(1f);
				}
				else
				{
					logger.Log("/!q@LhAnfE!/NZWk`2%K");
					this.opa.Value = 0;
				}
				// When every test misses, no other yield runs, so this one-frame yield stops the
				// loop from spinning forever within a single frame.
				yield return null;
			}
		}

	}
}
