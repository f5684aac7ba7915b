/*
 * Exposes three write-only, object-typed setters that let loosely typed callers change the end
 * width and the begin and end colors of the pointer beam held in PointerSettings_0. Each setter
 * first validates and converts the incoming value to its declared source type. On failure it only
 * logs an error and leaves the settings unchanged; otherwise it assigns the converted value inside
 * a try-catch helper given the descriptor's game object. The attributes group the properties,
 * label them and give a display format for each language slot.
 */
using System;
using Varwin.Public;

namespace Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2
{
    public partial class PlayerWrapper : Varwin.Wrapper
    {
    /// <summary>
    /// The PointerWidth group holds this setter, and SourceTypeContainer records that the object
    /// value is handled as a float.
    /// </summary>
    [global::Varwin.PublicAPI.VariableGroup("PointerWidth")]
    [global::Varwin.PublicAPI.Variable("final", 
    null,null,null,null,null,null,"最終寬度",null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,"최종",null,null,null,null,null,null,"конечная",null,null,null,null,null,null,null,null,null,null,null)]
    [global::Varwin.PublicAPI.ArgsFormatAttribute("pointer beam width to {%} m", 
    null,null,null,null,null,null,"指向 {%} m 的指針光束寬度",null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,"포인터 빔 폭을 {%} 미터로 설정합니다.",null,null,null,null,null,null,"ширина луча указки {%} м",null,null,null,null,null,null,null,null,null,null,null)]
    [Varwin.SourceTypeContainer(typeof(System.Single))]
    public object PointerSettings_0_EndWidth
    {
        set
        {
            // The parameter is object, so any value may arrive; ValidateAndConvert both checks it
            // and produces the Single that is assigned below.
            if (!Validation.ValidateAndConvert(value, typeof(System.Single), out var __converted_value))
            {
                // Invalid input is reported rather than thrown, so PointerSettings_0.EndWidth
                // keeps its previous value.
                UnityEngine.Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, "PointerSettings_0_EndWidth"));
            }
            else
            {
                // The assignment runs through ExecuteActionWithTryCatch with the descriptor's game
                // object, so an exception raised while setting the width is handled by that helper
                // rather than leaving the setter.
                Varwin.Public.DebugUtils.ExecuteActionWithTryCatch(() => { PointerSettings_0.EndWidth = (System.Single)__converted_value; }, VarwinObjectDescriptor.gameObject);
            }
        }
    }
    /// <summary>
    /// BeginColor and EndColor share the PointerColor group, labelled initial and final, and both
    /// are converted to UnityEngine.Color.
    /// </summary>
    [global::Varwin.PublicAPI.VariableGroup("PointerColor")]
    [global::Varwin.PublicAPI.Variable("initial", 
    null,null,null,null,null,null,"起始寬度",null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,"초기",null,null,null,null,null,null,"начальный",null,null,null,null,null,null,null,null,null,null,null)]
    [global::Varwin.PublicAPI.ArgsFormatAttribute("pointer beam color to {%}", 
    null,null,null,null,null,null,"指向 {%} 的指針光束顏色",null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,"포인터 빔 색상을 {%}로 지정합니다.",null,null,null,null,null,null,"цвет луча указки {%}",null,null,null,null,null,null,null,null,null,null,null)]
    [Varwin.SourceTypeContainer(typeof(UnityEngine.Color))]
    public object PointerSettings_0_BeginColor
    {
        set
        {
            if (!Validation.ValidateAndConvert(value, typeof(UnityEngine.Color), out var __converted_value))
            {
                // As with the width, a failed conversion only logs, and the current begin color
                // stays.
                UnityEngine.Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, "PointerSettings_0_BeginColor"));
            }
            else
            {
                // The cast relies on ValidateAndConvert having produced a Color in the success
                // branch.
                Varwin.Public.DebugUtils.ExecuteActionWithTryCatch(() => { PointerSettings_0.BeginColor = (UnityEngine.Color)__converted_value; }, VarwinObjectDescriptor.gameObject);
            }
        }
    }
    [global::Varwin.PublicAPI.VariableGroup("PointerColor")]
    [global::Varwin.PublicAPI.Variable("final", 
    null,null,null,null,null,null,"最終寬度",null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,"최종",null,null,null,null,null,null,"конечный",null,null,null,null,null,null,null,null,null,null,null)]
    [global::Varwin.PublicAPI.ArgsFormatAttribute("pointer beam color to {%}", 
    null,null,null,null,null,null,"指向 {%} 的指針光束顏色",null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,"포인터 빔 색상을 {%}로 지정합니다.",null,null,null,null,null,null,"цвет луча указки {%}",null,null,null,null,null,null,null,null,null,null,null)]
    [Varwin.SourceTypeContainer(typeof(UnityEngine.Color))]
    public object PointerSettings_0_EndColor
    {
        set
        {
            if (!Validation.ValidateAndConvert(value, typeof(UnityEngine.Color), out var __converted_value))
            {
                UnityEngine.Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, "PointerSettings_0_EndColor"));
            }
            else
            {
                // The end color is set the same guarded way, and no setter depends on another, so
                // each can be called on its own in any order.
                Varwin.Public.DebugUtils.ExecuteActionWithTryCatch(() => { PointerSettings_0.EndColor = (UnityEngine.Color)__converted_value; }, VarwinObjectDescriptor.gameObject);
            }
        }
    }
    }
}
