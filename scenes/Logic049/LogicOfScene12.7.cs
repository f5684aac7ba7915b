/*
 * Connects a Varwin scene's global logic object, IC, to scene widgets and to its own members when
 * the scene starts. The Awake coroutine makes one call on IC. The Start coroutine launches each
 * binding step as a separate coroutine and then waits on them in list order. The steps give IC the
 * data of two table widgets and the globally selected platform, subscribe its handlers to Start,
 * End and Click events, and assign its command targets. No step yields before its yield break, so
 * each step finishes in the frame it starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Varwin;
using Varwin.PublicAPI;

namespace Varwin
{
	public partial class LogicOfScene12 : SceneLogic
	{
		[ObjectReference("UJ", "Главный логический блок UJ", Scope.GlobalObject)]
		public UJ IC;
		#region VarwinStandard
		private IEnumerator Awake_WorkWithLogicClass_Coroutine()
		{
  		((UJ)IC).Pd7dOM2Kr();
		yield break;
		}
		private IEnumerator Start_WorkWithLogicClass_Coroutine()
		{
  // Counts coroutines that have started but not yet been awaited: it reaches 15 once the list is
  // built and drops back to 0 as the loop waits on each one.
  var runningCoroutinesCounter = 0;
  System.Func<IEnumerator, Coroutine> run = routine =>
  {
  	++runningCoroutinesCounter;
  	return StartCoroutine(routine);
  };
  // The collection initializer calls run in order, so all 15 steps start before any of them is
  // awaited.
  var coroutines = new List<Coroutine>
  {
  	run(BindFirstTable()),
  	run(BindSecondTable()),
  	run(ApplySelectedPlatform()),
  	run(SubscribeFirstStart()),
  	run(SubscribeFirstEnd()),
  	run(LinkFirstCommand()),
  	run(SubscribeSecondStart()),
  	run(SubscribeSecondEnd()),
  	run(LinkPush()),
  	run(SubscribeClick()),
  	run(LinkSecondCommand()),
  	run(LinkThirdCommand()),
  	run(LinkFourthCommand()),
  	run(LinkFifthCommand()),
  	run(LinkSixthCommand())
  };
  foreach (var coroutine in coroutines)
  {
  	yield return coroutine;
  	--runningCoroutinesCounter;
  }
		yield break;
		}
		private IEnumerator BindFirstTable()
		{
  // A widget of another type makes this cast throw, and a missing widget leaves table null, so
  // reading Tables throws.
  Table207 table = (Table207)GetWidgetById("Table207");
  ((UJ)IC).hJgJABZeG = table.Tables;
  ((UJ)IC).PhofRk7mq();
		yield break;
		}
		private IEnumerator BindSecondTable()
		{
  Table207 table = (Table207)GetWidgetById("Table2071");
  ((UJ)IC).OWd79YIot = table.Tables;
  ((UJ)IC).N3MTBrU1y();
		yield break;
		}
		private IEnumerator ApplySelectedPlatform()
		{
  // The selected platform is read from the global value store each time the scene starts.
  var platform = ValueManager.GetValue<IPlatformData>(Components.Values.Global.SelectedPlatform);
  ((UJ)IC).xZLu5Z3Lb.GqBgcbatn(platform);
		yield break;
		}
		private IEnumerator SubscribeFirstStart()
		{
  ((UJ)IC).XEqooMdec.Start += ((UJ)IC).xUlxP1LsT;
		yield break;
		}
		private IEnumerator SubscribeFirstEnd()
		{
  ((UJ)IC).XEqooMdec.End += ((UJ)IC).ySAs0ocuF;
		yield break;
		}
		/// <summary>
		/// This is an assignment rather than a subscription, so it replaces any earlier SendCommand
		/// value; NV2kj92JQ's own events are subscribed in the next two steps.
		/// </summary>
		private IEnumerator LinkFirstCommand()
		{
  ((UJ)IC).Q7USoWgcD.SendCommand = ((UJ)IC).NV2kj92JQ;
		yield break;
		}
		private IEnumerator SubscribeSecondStart()
		{
  ((UJ)IC).NV2kj92JQ.Start += ((UJ)IC).SD0f2LLZG;
		yield break;
		}
		private IEnumerator SubscribeSecondEnd()
		{
  ((UJ)IC).NV2kj92JQ.End += ((UJ)IC).xVDLcGYc7;
		yield break;
		}
		private IEnumerator LinkPush()
		{
  ((UJ)IC).aqHfYM3os.Push = ((UJ)IC).vXNSUxRBL;
		yield break;
		}
		private IEnumerator SubscribeClick()
		{
  ((UJ)IC).LbZagevzY.Click += ((UJ)IC).xQ5hK1bsK;
		yield break;
		}
		private IEnumerator LinkSecondCommand()
		{
  ((UJ)IC).gmClbLiPX.SendCommand = ((UJ)IC).HMxWMqyv8;
		yield break;
		}
		private IEnumerator LinkThirdCommand()
		{
  ((UJ)IC).YBtexE4iK.SendCommand = ((UJ)IC).wSAEDHaz5;
		yield break;
		}
		private IEnumerator LinkFourthCommand()
		{
  ((UJ)IC).VDmz9jMez.SendCommand = ((UJ)IC).XVDXHwbW4;
		yield break;
		}
		private IEnumerator LinkFifthCommand()
		{
  ((UJ)IC).C9EYX6TS4.SendCommand = ((UJ)IC).Vn6uGzYtW;
		yield break;
		}
		private IEnumerator LinkSixthCommand()
		{
  ((UJ)IC).IsCN8mTZ5.SendCommand = ((UJ)IC).Yedszu8r7;
		yield break;
		}
		#endregion

	}
}
