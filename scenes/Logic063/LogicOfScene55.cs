using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;

namespace Varwin
{
/// <summary>
/// Автоматически созданный файл сцены 
/// Используйте его только для обработки стандартных событий
/// </summary>
public class LogicOfScene55 : SceneLogic 
{
    protected override IEnumerator PrepareScene()
    {
        int runningCoroutinesCounter = 0; // Do not edit this
        while (runningCoroutinesCounter > 0)
        {
            // Don't edit anything here. Use Setup() or Events() instead
            yield return null; // Do not edit this
        }
        yield return true; // Do not edit this
    }
    
    protected override void OnPlatformModeChangedToVr()
    {

    }
    

    protected override void OnPlatformModeChangedToDesktop()
    {

    }

    protected override void Setup()
    {
        StartCoroutine(RunScenario());
    }

    protected override void Events()
    {
    }

    private IEnumerator RunScenario()
    {
        IBlocklyLogger logger = BlocklyLogger.EnterScope("NubEna[5*I#:QY;AE-79");
        logger.Log("VyeW@rX=-++[{OVepMRB");
    	logger.Log("hzmquNwuhdwOZ|3C}qgI");
    	((dynamic)Collection.Get(11).GetBehaviour<RotateBehaviour>()).RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(12), 5);
    	logger.Log("ZS~yc1N;kJ+G=3*p3Dn%");
    	((dynamic)Collection.Get(14).GetBehaviour<RotateBehaviour>()).RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Z, Collection.Get(12), 5);
    	logger.Log("N1zbh4{H_XIRqj}qYpn6");
    	((dynamic)Collection.Get(16).GetBehaviour<RotateBehaviour>()).RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(12), 5);
    	logger.Log("EV]b=Bv82MLAX:}Y$N-k");
    	((dynamic)Collection.Get(18).GetBehaviour<RotateBehaviour>()).RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.X, Collection.Get(12), 5);
    	logger.Log("tY@b91mcrzbehUij0)Xl");
    	((dynamic)Collection.Get(20).GetBehaviour<RotateBehaviour>()).RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Z, Collection.Get(12), 5);
    	logger.Log("hg$]JSB1S^%dkW8#9.Y_");
    	((dynamic)Collection.Get(22).GetBehaviour<RotateBehaviour>()).RotateAroundAnotherObjectAxisWithSpeed(RotateBehaviour.Axis.Y, Collection.Get(12), 5);
    	logger.Log("nh_gUpcu@6%W^FLZxiZY");
    	yield return StartCoroutine(((dynamic)Collection.Get(5)).ConnectWithAnimation(Collection.Get(8), 5));
    	logger.Log("|B]d6~n%FWNzEC~xH8kr");
    	yield return StartCoroutine(((dynamic)Collection.Get(8).GetBehaviour<MotionBehaviour>()).MoveToObjectAtSpeed(Collection.Get(7), 2));
    	logger.Log("#HR2kroWK}y9#;iW+($h");
    	((dynamic)Collection.Get(10).GetBehaviour<MotionBehaviour>()).TeleportTo(Collection.Get(8));
    	BlocklyLogger.ExitScope(logger);
        yield return null;
    }
}
}
