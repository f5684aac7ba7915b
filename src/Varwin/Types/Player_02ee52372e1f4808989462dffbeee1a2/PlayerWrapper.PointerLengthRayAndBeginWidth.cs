/*
 * Exposes three settings of PointerSettings_0 as object-typed properties: pointer length and begin
 * width as write-only floats, and the always-draw-ray flag as a readable and writable bool. Each
 * setter first passes the incoming value through Validation.ValidateAndConvert to the declared
 * type. It then assigns the converted value inside DebugUtils.ExecuteActionWithTryCatch, together
 * with the descriptor's game object. A value that fails conversion is only logged with
 * Debug.LogError, and the setting keeps its old value.
 */
using UnityEngine;
using Varwin.Public;
using Varwin.PublicAPI;

namespace Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2
{
    public partial class PlayerWrapper : Wrapper
    {
        [ArgsFormat("{%} m", null, null, null, null, null, null, "{%} m", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "{%} m", null, null, null, null, null, null, "{%} м", null, null, null, null, null, null, null, null, null, null, null)]
        [Variable("pointer beam length to", null, null, null, null, null, null, "指示線長度", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "포인터 빔의 길이는", null, null, null, null, null, null, "длина луча указки", null, null, null, null, null, null, null, null, null, null, null)]
        [SourceTypeContainer(typeof(float))]
        public object PointerSettings_0_PointerLenght
        {
            set
            {
                // The cast below uses convertedValue, never the raw value, because unboxing needs
                // the exact type; a boxed int cast straight to float would throw.
                if (Validation.ValidateAndConvert(value, typeof(float), out object convertedValue))
                {
                    // There is no range check here, so zero or negative lengths reach
                    // PointerSettings_0 as given.
                    DebugUtils.ExecuteActionWithTryCatch(() => { PointerSettings_0.PointerLenght = (float) convertedValue;}, VarwinObjectDescriptor.gameObject);
                } 
                else
                {
                    // The property name goes into the message so the log shows which setter
                    // rejected the value.
                    UnityEngine.Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, "PointerSettings_0_PointerLenght"));
                }
            }
        }
        
        [IgnoreLogicEditorGetter]
        [Variable("constantly display pointer beam", null, null, null, null, null, null, "持續顯示指針光束", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "постоянно отображать луч указателя", null, null, null, null, null, null, null, null, null, null, null)]
        [SourceTypeContainer(typeof(bool))]
        public object PointerSettings_0_AlwaysDrawRay
        {
            // Only this property of the three has a getter. It returns the current flag as a boxed
            // bool through ExecuteFunctionWithTryCatch.
            get
            {
                return DebugUtils.ExecuteFunctionWithTryCatch(() => { return PointerSettings_0.AlwaysDrawRay; }, VarwinObjectDescriptor.gameObject);
            }
            set
            {
                // Conversion targets bool here, so the cast below unboxes the converted value.
                if (Validation.ValidateAndConvert(value, typeof(bool), out object convertedValue))
                {
                    DebugUtils.ExecuteActionWithTryCatch(() => { PointerSettings_0.AlwaysDrawRay = (bool) convertedValue;}, VarwinObjectDescriptor.gameObject);
                } 
                else
                {
                    UnityEngine.Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, "PointerSettings_0_AlwaysDrawRay"));
                }
            }
        }
        
        [VariableGroup("PointerWidth")]
        [Variable("initial", null, null, null, null, null, null, "起始寬度", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "초기", null, null, null, null, null, null, "начальная", null, null, null, null, null, null, null, null, null, null, null)]
        [ArgsFormat("pointer beam width to {%} m", null, null, null, null, null, null, "指向 {%} m 的指針光束寬度", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "포인터 빔 폭을 {%} 미터로 설정합니다.", null, null, null, null, null, null, "ширина луча указки {%} м", null, null, null, null, null, null, null, null, null, null, null)]
        [SourceTypeContainer(typeof(float))]
        public object PointerSettings_0_BeginWidth
        {
            set
            {
                if (Validation.ValidateAndConvert(value, typeof(float), out object convertedValue))
                {
                    // Like the length, the width is passed on without any bounds check.
                    DebugUtils.ExecuteActionWithTryCatch(() => { PointerSettings_0.BeginWidth = (float) convertedValue;}, VarwinObjectDescriptor.gameObject);
                } 
                else
                {
                    // On failure the previous width stays in place.
                    UnityEngine.Debug.LogError(TypeValidationUtils.GetSetterValidateError(this, value, "PointerSettings_0_BeginWidth"));
                }
            }
        }
    }
}
