/*
 * Builds the text of a Python wrapper module from a JSON configuration, once for each entry of
 * PyLocalization.Locales, and returns the code keyed by locale. Each pass creates one class named
 * after the last segment of Config.type, with an __init__ taking an object argument. It then walks
 * Config.blocks in order and hands each block to a parser chosen by its type, which adds methods,
 * properties or fields with docstrings in that locale. The static Enums dictionary is shared
 * state: dynamicValueDictionary blocks fill it, and later blocks read it to document enum-like
 * values and to choose sample values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Evvavo.Core
{
    public static class PyWrapperModuleGenerator
    {
        /// <summary>
        /// Maps a value type's full name to the values recorded by dynamicValueDictionary blocks,
        /// each stored as "ClassName.shortName"; the first entry also serves as the sample value
        /// for that type.
        /// </summary>
        private static readonly Dictionary<string, List<string>> Enums = new Dictionary<string, List<string>>();

        /// <summary>
        /// Python name used for the object type in annotations and docstrings, and passed as the
        /// second argument of the class's PyTypeInfo.
        /// </summary>
        private const string EvvavoObjectTypeName = "Object";
        
        public static Dictionary<string, string> Generate(string configJson)
        {
            Dictionary<string, string> moduleCodeTranslations = new Dictionary<string, string>();
            foreach (var locale in PyLocalization.Locales)
            {
                // Cleared at the start of each locale pass; without this, the second pass would
                // append every dictionary value a second time to the lists filled by the first
                // pass.
                Enums.Clear();
                
                // The JSON is parsed again on every pass; the class and block data sit under the
                // top-level "Config" key.
                JToken config = JsonConvert.DeserializeObject<JToken>(configJson)["Config"];
                string className = config["type"].ToString();
                // Keeps the text after the last dot, so "A.B.Widget" gives "Widget"; with no dot,
                // LastIndexOf returns -1 and the whole string is kept.
                className = className.Substring(className.LastIndexOf('.') + 1);

                var moduleInfo = new PyModuleInfo();

                var evvavoClass = new PyTypeInfo(className, EvvavoObjectTypeName);
                // Generated constructor: __init__(self, object: Object) returning None.
                var initArgs = new PyMethodInfo("__init__", false, "None");
                initArgs.AddArgument("self");
                initArgs.AddArgument("object", EvvavoObjectTypeName);                
                evvavoClass.Add(initArgs);
                
                moduleInfo.Add(evvavoClass);

                // Blocks are handled in array order, which matters because a
                // dynamicValueDictionary block only affects the docs and samples of blocks that
                // come after it.
                foreach (JToken token in config["blocks"])
                {
                    ParseToken(token, evvavoClass, locale);
                }
                
                // Dictionary.Add throws if Locales repeats a locale.
                moduleCodeTranslations.Add(locale, moduleInfo.Generate());
            }
            return moduleCodeTranslations;
        }

        private static void ParseToken(JToken token, PyTypeInfo typeInfo, string locale)
        {
            string type = token["type"]?.ToString();
            // Blocks with a missing or unrecognised type fall through the switch and add nothing.
            switch (type)
            {
                case "function":
                case "action":
                case "checker":
                    ParseMethod(token, typeInfo, locale);
                    break;
                case "setter":
                    ParseSetter(token, typeInfo, locale);
                    break;
                case "getter":
                    ParseGetter(token, typeInfo, locale);
                    break;
                case "eventWithArguments":
                    ParseEventWithArguments(token, typeInfo, locale);
                    break;
                case "dynamicValueDictionary":
                    ParseDynamicValueDictionary(token, typeInfo, locale);
                    break;
            }
        }

        /// <summary>
        /// Records each item that has a shortName. A shortName without a dot becomes an Any field
        /// on the class itself, skipped when a field of that name already exists. A dotted one such
        /// as "Mode.Fast" becomes field "Fast" in a group type "Mode"; for "A.B.C" the group is
        /// "A.B". Every recorded item is also appended to Enums under the block's valueType.
        /// </summary>
        private static void ParseDynamicValueDictionary(JToken token, PyTypeInfo typeInfo, string locale)
        {
            var name = token["name"];
            var items = token["items"];
            var valueType = token["valueType"];

            var groups = new Dictionary<string, PyTypeInfo>();
            foreach (var item in items)
            {
                var shortName = item["shortName"];
                
                if(shortName != null)
                {
                    string description = GetLocalization(item["i18n"], locale);
                    description = !string.IsNullOrEmpty(description) ? description.Trim() : description;

                    string fullShortName = shortName.ToString();
                    if(fullShortName.LastIndexOf('.') == -1)
                    {
                        // Only the keyword suffix is applied; apart from that, the shortName is
                        // used verbatim as the field name.
                        var field = new PyFieldInfo(PyExtensions.GetValidName(fullShortName), "Any")
                        {
                            Doc = description
                        };
                        if(!typeInfo.IsContainsField(field.Name))
                        {
                            typeInfo.Add(field);
                        }
                    }
                    else
                    {
                        string groupName = fullShortName.Substring(0, fullShortName.LastIndexOf('.'));
                        string itemName = fullShortName.Substring(fullShortName.LastIndexOf('.') + 1);

                        if(!groups.TryGetValue(groupName, out var groupTypeInfo))
                        {
                            groupTypeInfo = new PyTypeInfo(groupName);
                            groups.Add(groupName, groupTypeInfo);
                        }
                        
                        var field = new PyFieldInfo(PyExtensions.GetValidName(itemName), "Any")
                        {
                            Doc = description
                        };
                        
                        groupTypeInfo.Add(field);
                    }
                    
                    // The stored entry uses the full shortName, dots included: for class Widget,
                    // "Mode.Fast" is stored as "Widget.Mode.Fast".
                    string typeFullNameKey = valueType.ToString();
                    if (!Enums.TryGetValue(typeFullNameKey, out var enumList))
                    {
                        Enums.Add(typeFullNameKey, new List<string>{$"{typeInfo.Name}.{shortName}"});
                    }
                    else
                    {
                        enumList.Add($"{typeInfo.Name}.{shortName}");
                    }
                }
            }

            // Groups are attached after all items, so each group type is added once however many
            // items it holds.
            foreach (var group in groups)
            {
                typeInfo.Add(group.Value);
            }
        }

        /// <summary>
        /// Turns each item of an event block into an Add{name}Handler(self, handler) method whose
        /// handler is an async callable. The params list is read once for all items and supplies
        /// the documented handler arguments, the sample handler's parameter list and the Python
        /// types in the Callable annotation. When params exist but none is named sender, a trailing
        /// sender of type Object is added. Example: one param value of System.Int32 gives sample
        /// parameters "value, sender" and handler type Callable[[int, Object], CoroutineType[Any,
        /// Any, None]].
        /// </summary>
        private static void ParseEventWithArguments(JToken token, PyTypeInfo typeInfo, string locale)
        {
            JToken itemsToken = token["items"];
            bool isObsolete = token["isObsolete"]?.ToObject<bool>() ?? false;
            var argsToken = token["params"];

            var eventParams = new List<string>();
            string attachParams = "";
            string argDocs = "";
            string argCallText = "";
            // The PyLocalization text arrays are indexed by the locale's position in Locales, so
            // they must list their texts in the same locale order.
            var localeIndex = Array.IndexOf(PyLocalization.Locales, locale);

            if (argsToken != null)
            {
                bool hasSender = false;
                foreach (var arg in argsToken)
                {
                    var valueType = arg["valueType"];
                    string argName = PyExtensions.GetValidName(arg["name"].ToString());
                    eventParams.Add(argName);

                    // A param without valueType is treated as System.Object, which maps to Any.
                    string valueTypeName = valueType?.ToString() ?? "System.Object";
                    string argType = GetPythonType(valueTypeName);

                    if (argName == "sender")
                    {
                        hasSender = true;
                        // sender is always documented as Object here, while its annotation still
                        // comes from its own valueType through argType.
                        argDocs += $"\n    {argName} (Object): {PyLocalization.SenderLocales[localeIndex]}";
                    }
                    else
                    {
                        // Enum-like params are documented as Any, followed by every recorded
                        // dictionary value for their type.
                        if (Enums.TryGetValue(valueTypeName, out var enumList))
                        {
                            argDocs +=
                                $"\n    {argName} (Any): {PyLocalization.EnumElementLocales[localeIndex]}:";
                            argDocs = enumList.Aggregate(argDocs, (current, value) => current + $"\n      {value}");
                        }
                        else if (valueTypeName == "Evvavo.Wrapper")
                        {
                            argDocs +=
                                $"\n    {argName} (Object): {PyLocalization.ObjectLocales[localeIndex]}";
                        }
                        else
                        {
                            argDocs +=
                                $"\n    {argName} ({argType}): {argName}";
                        }
                    }
                    // The empty check keeps a comma from appearing before the first entry.
                    attachParams += string.IsNullOrWhiteSpace(attachParams) ? argName : $", {argName}";
                    argCallText += string.IsNullOrWhiteSpace(argCallText) ? argType : $", {argType}";
                }

                // Without params nothing is appended here, so argDocs stays empty, the sample
                // handler takes no parameters and the Callable has an empty argument list.
                if (!hasSender)
                {
                    argDocs += $"\n    sender (Object): {PyLocalization.SenderLocales[localeIndex]}";
                    attachParams += string.IsNullOrWhiteSpace(attachParams) ? "sender" : ", sender";
                    argCallText += string.IsNullOrWhiteSpace(argCallText) ? EvvavoObjectTypeName : $", {EvvavoObjectTypeName}";
                }
            }
            
            foreach (var item in itemsToken)
            {
                var shortName = item["shortName"];
                var method = item["method"];
                var itemI18n = item["i18n"];
                var variablesFormat = item["variablesFormat"];
                
                // shortName takes precedence over method; items with neither are skipped.
                var methodName = shortName ?? method;

                if(methodName != null)
                {
                    string description = GetLocalization(itemI18n, locale);
                    
                    description = !string.IsNullOrEmpty(description) ? description.Trim() : description;

                    // Each {%} marker is replaced, left to right, by the next declared param name
                    // in brackets: "from {%} to {%}" with params a and b gives "from [a] to [b]".
                    // Extra markers stay as they are and extra params are ignored. The sender
                    // appended above is never substituted, because it is not in eventParams.
                    if (variablesFormat != null)
                    {
                        string loc = GetLocalization(variablesFormat, locale).Trim();
                        
                        foreach (var argName in eventParams)
                        {
                            int markPos = loc.IndexOf("{%}", StringComparison.Ordinal);
                            if (markPos >= 0)
                            {
                                loc = loc.Remove(markPos, 3);
                                loc = loc.Insert(markPos, $"[{argName}]");
                            }
                        }
                        
                        description = string.IsNullOrWhiteSpace(description) ? loc.Trim() : description.Trim() + " " + loc.Trim();
                    }

                    description += (string.IsNullOrWhiteSpace(description) ? "" : "\n\n") + PyLocalization.ArgsLocales[localeIndex] + ":\n";
                    // argDocs is empty only when the block has no params, and the handler is then
                    // described without a signature.
                    if (string.IsNullOrWhiteSpace(argDocs))
                    {
                        description += "  handler: " + PyLocalization.AsyncHandlerLocales[localeIndex];
                    }
                    else
                    {
                        description += "  handler: " + PyLocalization.AsyncHandlerWithSignatureLocales[localeIndex] + ":" + argDocs;
                    }
                    
                    // The name is used as given, without the keyword check applied in the other
                    // parsers.
                    var methodInfo = new PyMethodInfo($"Add{methodName}Handler", false, "None");

                    description +=
                        $"{(string.IsNullOrWhiteSpace(description) ? "" : "\n\n")}{PyLocalization.SampleUsageLocales[localeIndex]}:\n";

                    // For method Click the sample reads "async def OnClick(value, sender): pass"
                    // followed by "instance.AddClickHandler(OnClick)".
                    description += $"  async def On{methodName}({attachParams}):\n    pass\n";
                    description += $"  instance.Add{methodName}Handler(On{methodName})";

                    methodInfo.AddArgument("self");
                    methodInfo.AddArgument("handler", $"Callable[[{argCallText}], CoroutineType[Any, Any, None]]");
                    methodInfo.Doc =  description;
                    if(isObsolete)
                    {
                        // Obsolete blocks get a deprecation decorator with an empty message, the
                        // same one every parser uses.
                        methodInfo.AddAttribute("@warnings.deprecated('')");
                    }
                    typeInfo.Add(methodInfo);
                }
            }
        }

        private static void ParseSetter(JToken token, PyTypeInfo typeInfo, string locale)
        {
            var items = token["items"];
            var valueType = token["valueType"];
            bool isObsolete = token["isObsolete"]?.ToObject<bool>() ?? false;
            JToken valueArgFormat = token["valueArgFormat"];
            int localeIndex = Array.IndexOf(PyLocalization.Locales, locale);
            
            foreach (var item in items)
            {
                var shortName = item["shortName"];
                var property = item["property"];
                var itemI18n = item["i18n"];
                
                var propertyName = shortName ?? property;

                if(propertyName != null)
                {
                    string description = GetLocalization(itemI18n, locale);
                    description = !string.IsNullOrEmpty(description) ? description.Trim() : description;

                    if (valueArgFormat != null)
                    {
                        // Each {%} in the value format becomes [value].
                        var locVal = GetLocalization(valueArgFormat, locale)?.Replace("{%}", "[value]");
                        description = string.IsNullOrWhiteSpace(description) ? locVal.Trim() : description.Trim() + " " + locVal.Trim();
                    }
                    
                    var setterMethodInfo = new PyMethodInfo(PyExtensions.GetValidName(propertyName.ToString()), false, "None");
                    setterMethodInfo.AddAttribute($"@{setterMethodInfo.Name}.setter");
                    
                    if (Enums.TryGetValue(valueType.ToString(), out var enumList))
                    {
                        description +=
                            $"{(string.IsNullOrWhiteSpace(description) ? "" : "\n\n")}{PyLocalization.ArgsLocales[localeIndex]}:\n  value (Any): {PyLocalization.EnumElementLocales[localeIndex]}:";
                        description = enumList.Aggregate(description, (current, value) => current + $"\n    {value}");
                    }

                    else if (valueType.ToString() == "Evvavo.Wrapper")
                    {
                        description +=
                            $"{(string.IsNullOrWhiteSpace(description) ? "" : "\n\n")}{PyLocalization.ArgsLocales[localeIndex]}:\n  value ({EvvavoObjectTypeName}): {PyLocalization.ObjectLocales[localeIndex]}:";
                    }

                    // The sample value comes from GetSampleValue, e.g. "instance.speed = 0" for
                    // System.Single, or the first recorded value for an enum-like type.
                    description +=
                        $"{(string.IsNullOrWhiteSpace(description) ? "" : "\n\n")}{PyLocalization.SampleUsageLocales[localeIndex]}:\n  instance.{setterMethodInfo.Name} = {GetSampleValue(valueType?.ToString())}";
                    setterMethodInfo.Doc = description;
                    if(isObsolete)
                    {
                        setterMethodInfo.AddAttribute("@warnings.deprecated('')");
                    }

                    setterMethodInfo.AddArgument("self");
                    setterMethodInfo.AddArgument("value", GetPythonType(valueType?.ToString()));
                    // The placeholder getter is built only when no earlier method shares this
                    // name.
                    if (typeInfo.FindMethod(setterMethodInfo.Name) == null)
                    {
                        string getDescription = GetLocalization(itemI18n, locale);
                        if (!string.IsNullOrEmpty(getDescription))
                        {
                            getDescription = getDescription.Trim();
                        }

                        if (valueArgFormat != null)
                        {
                            getDescription = getDescription.Trim() + " " + GetLocalization(valueArgFormat, locale).Replace("{%}", "[value]").Trim();
                        }

                        // enumList is null here when the TryGetValue above found no entry, so this
                        // branch mirrors the enum case of the setter's docstring.
                        if (enumList != null)
                        {
                            getDescription +=
                                $"\n\n{PyLocalization.ReturnValueLocales[localeIndex]}:\n  {PyLocalization.EnumElementLocales[localeIndex]}:";
                            getDescription = enumList.Aggregate(getDescription, (current, value) => current + $"\n    {value}");
                        }
                        else if (valueType.ToString() == "Evvavo.Wrapper")
                        {
                            getDescription +=
                                $"\n\n{PyLocalization.ReturnValueLocales[localeIndex]}:\n  ({EvvavoObjectTypeName}): {PyLocalization.ObjectLocales[localeIndex]}";
                        }

                        getDescription += $"\n\n{PyLocalization.SampleUsageLocales[localeIndex]}:\n  value = instance.{setterMethodInfo.Name}";
                        getDescription += $"\n\n{PyLocalization.PropertyDontHaveGetterMessages[localeIndex]}";
                        var getterMethodInfo = new PyMethodInfo(PyExtensions.GetValidName(propertyName.ToString()), false,
                            GetPythonType(valueType?.ToString()));
                        getterMethodInfo.AddAttribute("@property");
                        getterMethodInfo.Doc = getDescription;

                        getterMethodInfo.AddArgument("self");
                        if (isObsolete)
                        {
                            getterMethodInfo.AddAttribute("@warnings.deprecated('')");
                        }

                        typeInfo.Add(getterMethodInfo);
                    }
                    typeInfo.Add(setterMethodInfo);
                }
            }
        }
        
        private static void ParseGetter(JToken token, PyTypeInfo typeInfo, string locale)
        {
            var items = token["items"];
            var valueType = token["valueType"];
            bool isObsolete = token["isObsolete"]?.ToObject<bool>() ?? false;
            JToken valueArgFormat = token["valueArgFormat"];
            int localeIndex = Array.IndexOf(PyLocalization.Locales, locale);
            
            foreach (var item in items)
            {
                var shortName = item["shortName"];
                var property = item["property"];
                var itemI18n = item["i18n"];
                
                var propertyName = shortName ?? property;

                if(propertyName != null)
                {
                    string description = GetLocalization(itemI18n, locale);
                    description = !string.IsNullOrEmpty(description) ? description.Trim() : description;

                    if (valueArgFormat != null)
                    {
                        var locVal = GetLocalization(valueArgFormat, locale).Replace("{%}", "[value]").Trim();
                        description = string.IsNullOrWhiteSpace(description) ? locVal : description.Trim() + " " + locVal;
                    }
                    
                    if (Enums.TryGetValue(valueType.ToString(), out var enumList))
                    {
                        description +=
                            $"{(string.IsNullOrWhiteSpace(description) ? "" : "\n\n")}{PyLocalization.ReturnValueLocales[localeIndex]}:\n  {PyLocalization.EnumElementLocales[localeIndex]}:";
                        description = enumList.Aggregate(description, (current, value) => current + $"\n    {value}");
                    }

                    else if (valueType.ToString() == "Evvavo.Wrapper")
                    {
                        description +=
                            $"{(string.IsNullOrWhiteSpace(description) ? "" : "\n\n")}{PyLocalization.ReturnValueLocales[localeIndex]}:\n  ({EvvavoObjectTypeName}): {PyLocalization.ObjectLocales[localeIndex]}";
                    }

                    var getterMethodInfo = new PyMethodInfo(PyExtensions.GetValidName(propertyName.ToString()), false, 
                        GetPythonType(valueType?.ToString()));

                    description += $"{(string.IsNullOrWhiteSpace(description) ? "" : "\n\n")}{PyLocalization.SampleUsageLocales[localeIndex]}:\n  value = instance.{getterMethodInfo.Name}";

                    getterMethodInfo.AddArgument("self");
                    getterMethodInfo.AddAttribute("@property");
                    getterMethodInfo.Doc = description;
                    if(isObsolete)
                    {
                        getterMethodInfo.AddAttribute("@warnings.deprecated('')");
                    }

                    // After a setter block, its stand-in getter takes this getter's text instead
                    // of a second property that would drop the setter.
                    var setterGetter = typeInfo.FindMethod(getterMethodInfo.Name);
                    if (setterGetter != null)
                    {
                        setterGetter.Doc = description;
                    }
                    else
                    {
                        typeInfo.Add(getterMethodInfo);
                    }
                }
            }
        }
        
        /// <summary>
        /// Builds one method per item of a function, action or checker block; all items share the
        /// same argument list, argument docs and sample call. A checker returns System.Boolean, an
        /// action has no return value (null, annotated None and sampled without "value = "), and a
        /// function uses returnType or System.Object. isCoroutine makes the method async and adds
        /// "await " to the sample.
        /// </summary>
        private static void ParseMethod(JToken token, PyTypeInfo typeInfo, string locale)
        {
            var itemsToken = token["items"];
            JToken typeToken = token["type"];
            bool isCoroutine = token["isCoroutine"]?.ToObject<bool>() ?? false;
            bool isObsolete = token["isObsolete"]?.ToObject<bool>() ?? false;
            JToken argsToken = token["args"];
            // Holds the "name: type" strings later passed to SetArguments, seeded with self; being
            // a set, it collapses identical entries into one.
            var argComments = new HashSet<string>{"self"};
            string argDocs = "";
            string argCallText = "";
            var localeIndex = Array.IndexOf(PyLocalization.Locales, locale);
            List<string> codeArgNames = new List<string>();
            
            var returnType = typeToken.ToString() switch
            {
                "checker" => "System.Boolean",
                "action" => null,
                "function" => token["returnType"]?.ToString() ?? "System.Object",
                _ => ""
            };

            if (argsToken != null)
            {
                int argIndex = 0;
                foreach (var arg in argsToken)
                {
                    var name = arg["name"];
                    var valueType = arg["valueType"];
                    var codeValueType = arg["codeValueType"];
                    
                    // Unnamed args are named by position: a third arg without a name becomes arg2.
                    string argName = name != null ? PyExtensions.GetValidName((string)name) : $"arg{argIndex}";
                    string argTypeFullName = valueType?.ToString() ?? "System.Object";
                    // When present, codeValueType replaces valueType for the annotation and the
                    // sample value, while valueType alone decides the enum and object docs.
                    string argCodeTypeFullName = codeValueType?.ToString() ?? argTypeFullName;
                    string argType = GetPythonType(argCodeTypeFullName);
                    string argSampleValue = "";

                    if (Enums.TryGetValue(argTypeFullName, out var enumList))
                    {
                        argDocs +=
                            $"\n  {argName} ({argType}): {PyLocalization.EnumElementLocales[localeIndex]}:";
                        argDocs = enumList.Aggregate(argDocs, (current, value) => current + $"\n    {value}");
                        // Enum-like args use the first recorded value as their sample.
                        argSampleValue = enumList.First();
                    }
                    else if (argTypeFullName == "Evvavo.Wrapper")
                    {
                        argDocs +=
                            $"\n  {argName} (Object): {PyLocalization.ObjectLocales[localeIndex]}";
                        argSampleValue = GetSampleValue(argCodeTypeFullName);
                    }
                    else
                    {
                        argSampleValue = GetSampleValue(argCodeTypeFullName);
                    }

                    codeArgNames.Add(argName);
                    argComments.Add($"{argName}: {argType}");
                    // Unlike in the event parser, argCallText here collects sample values for the
                    // usage line: an Int32 arg followed by a String arg gives 0, "text".
                    argCallText += string.IsNullOrWhiteSpace(argCallText) ? argSampleValue : $", {argSampleValue}";

                    argIndex++;
                }
            }
            
            foreach (var item in itemsToken)
            {
                var shortName = item["shortName"];
                var method = item["method"];
                var itemI18n = item["i18n"];
                var variablesFormat = item["variablesFormat"];
                
                var methodName = shortName ?? method;

                if(methodName != null)
                {
                    string description = GetLocalization(itemI18n, locale);
                    description = !string.IsNullOrEmpty(description) ? description.Trim() : description;

                    if (variablesFormat != null)
                    {
                        string loc = GetLocalization(variablesFormat, locale).Trim();

                        // Same left-to-right {%} substitution as in the event parser, using every
                        // argument name, including generated argN ones.
                        foreach (var argName in codeArgNames)
                        {
                            int markPos = loc.IndexOf("{%}", StringComparison.Ordinal);
                            if (markPos >= 0)
                            {
                                loc = loc.Remove(markPos, 3);
                                loc = loc.Insert(markPos, $"[{argName}]");
                            }
                        }
                        
                        description = string.IsNullOrWhiteSpace(description) ? loc.Trim() : description.Trim() + " " + loc.Trim();
                    }

                    if (!string.IsNullOrWhiteSpace(argDocs))
                    {
                        description +=
                            $"{(string.IsNullOrWhiteSpace(description) ? "" : "\n\n")}{PyLocalization.ArgsLocales[localeIndex]}:{argDocs}";
                    }

                    var methodInfo = new PyMethodInfo(PyExtensions.GetValidName(methodName.ToString()), isCoroutine, GetPythonType(returnType));
                    if(isObsolete)
                    {
                        methodInfo.AddAttribute("@warnings.deprecated('')");
                    }
                    
                    // Actions skip the return-value section.
                    if (returnType != null)
                    {
                        if (Enums.TryGetValue(returnType, out var enumList))
                        {
                            description +=
                                $"{(string.IsNullOrWhiteSpace(description) ? "" : "\n\n")}{PyLocalization.ReturnValueLocales[localeIndex]}:\n  {PyLocalization.EnumElementLocales[localeIndex]}:";
                            description = enumList.Aggregate(description, (current, value) => current + $"\n    {value}");
                        }
                        else if (returnType == "Evvavo.Wrapper")
                        {
                            description +=
                                $"{(string.IsNullOrWhiteSpace(description) ? "" : "\n\n")}{PyLocalization.ReturnValueLocales[localeIndex]}:\n  (Object): {PyLocalization.ObjectLocales[localeIndex]}";
                        }
                    }

                    // Example: a coroutine function Load with one Int32 arg samples as "value =
                    // await instance.Load(0)", and an action samples as "instance.Load(0)".
                    string methodInvokeCode = returnType == null ? "" : "value = ";
                    methodInvokeCode = methodInvokeCode + (isCoroutine ? "await " : "");
                    
                    description += $"{(string.IsNullOrWhiteSpace(description) ? "" : "\n\n")}{PyLocalization.SampleUsageLocales[localeIndex]}:\n  {methodInvokeCode}instance.{methodInfo.Name}({argCallText})";
                    methodInfo.Doc =  description;
                    methodInfo.SetArguments(argComments);
                    typeInfo.Add(methodInfo);
                }
            }
        }
        
        private static string GetLocalization(JToken i18n, string locale)
        {
            if (i18n == null) return "";

            // Picks the text for the locale, else the "en" text, else an empty string, so the
            // result is never null.
            return (i18n[locale] ?? i18n["en"])?.ToString() ?? "";
        }

        private static string GetPythonType(string type)
        {
            // Unmapped names fall back to Any, and null maps to None, which gives actions their
            // None return annotation. Color and Vector3 are accepted with or without their
            // namespace.
            return type switch
            {
                "System.Int32" => "int",
                "Evvavo.Wrapper" => EvvavoObjectTypeName,
                "UnityEngine.Color" => "Color",
                "UnityEngine.Vector3" => "Vector3",
                "Color" => "Color",
                "Vector3" => "Vector3",
                "System.Object" => "Any",
                "System.Single" => "float",
                "dynamic" => "Any",
                "System.Boolean" => "bool",
                "System.String" => "str",
                "Evvavo.Wrapper[]" => $"List[{EvvavoObjectTypeName}]",
                null => "None",
                _ => "Any"
            };
        }
        
        private static string GetSampleValue(string type)
        {
            // Recorded dictionary values take priority over the table, and unknown types sample as
            // 0. A null type throws ArgumentNullException from this dictionary lookup before the
            // switch is reached.
            if (Enums.TryGetValue(type, out var enumList))
            {
                return enumList.First();
            }

            return type switch
            {
                "System.Int32" => "0",
                "Evvavo.Wrapper" => "sceneObject",
                "UnityEngine.Color" => "Evvavo.Color(1,0,0,1)",
                "UnityEngine.Vector3" => "Evvavo.Vector3(1,1,1)",
                "Color" => "Evvavo.Color(1,0,0,1)",
                "Vector3" => "Evvavo.Vector3(1,1,1)",
                "System.Object" => "0",
                "System.Single" => "0",
                "dynamic" => "0",
                "System.Boolean" => "False",
                "System.String" => "\"text\"",
                "Evvavo.Wrapper[]" => "Evvavo.Objects.GetAll()",
                _ => "0"
            };
        }
    }
}
