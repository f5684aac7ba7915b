/*
 * Holds parallel arrays of docstring texts, indexed by a locale's position in Locales, so index 1
 * of every array is the text for "ru". Each array must keep one entry per locale in the same
 * order, so adding a locale means appending to every array here.
 */
namespace Evvavo.Core
{
    /// <summary>
    /// The locales a module is generated for, and the docstring texts of each, in the same order.
    /// </summary>
    public static class PyLocalization
    {
        /// <summary>
        /// The position of a code here is the index to read in each of the other arrays; there are
        /// five codes, and each array below also has five entries.
        /// </summary>
        public static readonly string[] Locales = { "en", "ru", "cn", "ko", "kk" };

        public static readonly string[] ArgsLocales = { "Args", "Аргументы", "参数", "인수", "Аргументтер" };

        public static readonly string[] ReturnValueLocales = { "Returns", "Возвращает", "返回值", "반환값", "Қайтаратын мән" };

        public static readonly string[] SampleUsageLocales = { "Example", "Пример", "示例", "예시", "Мысал" };

        public static readonly string[] ObjectLocales = { "Scene object", "Объект сцены", "场景对象", "씬 객체", "Сахна объектісі" };

        public static readonly string[] EnumElementLocales =
            { "One of the values", "Одно из значений", "以下值之一", "다음 값 중 하나", "Мәндердің бірі" };

        public static readonly string[] SenderLocales =
            { "Object that raised the event", "Объект, вызвавший событие", "触发事件的对象", "이벤트를 발생시킨 객체", "Оқиғаны тудырған объект" };

        public static readonly string[] AsyncHandlerLocales =
        {
            "async function without arguments", "асинхронная функция без аргументов", "无参数的异步函数",
            "인수가 없는 비동기 함수", "аргументсіз асинхронды функция"
        };

        public static readonly string[] AsyncHandlerWithSignatureLocales =
        {
            "async function with the arguments", "асинхронная функция с аргументами", "带以下参数的异步函数",
            "다음 인수를 받는 비동기 함수", "келесі аргументтері бар асинхронды функция"
        };

        /// <summary>
        /// The text for a property that has a setter and no getter; like the labels above, it is
        /// picked by the locale's index.
        /// </summary>
        public static readonly string[] PropertyDontHaveGetterMessages =
        {
            "This property can only be set: reading it gives no value.",
            "Это свойство можно только задать: чтение не возвращает значения.",
            "此属性只能设置：读取它不会返回值。",
            "이 속성은 설정만 할 수 있으며, 읽으면 값이 반환되지 않습니다.",
            "Бұл қасиетті тек орнатуға болады: оны оқу мән қайтармайды."
        };
    }
}
