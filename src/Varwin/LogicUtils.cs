using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Varwin
{
    /// <summary>Binds the scene's handlers to events of its objects and their behaviours.</summary>
    public static class LogicUtils
    {
        private static readonly MethodInfo RunHandler = typeof(SceneLogic).GetMethod(nameof(SceneLogic.RunHandler), BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Binds the target's method handlerName to the event eventName of source (an object, a
        /// behaviour or a group of them): when the event fires, the handler runs as a coroutine.
        /// Among overloads the one taking as many parameters as the event passes is bound.
        /// </summary>
        public static void AddEventHandler(SceneLogic target, object source, string eventName, string handlerName)
        {
            if (source is ObjectGroup group)
            {
                foreach (object member in group)
                {
                    AddEventHandler(target, member, eventName, handlerName);
                }

                return;
            }

            try
            {
                EventInfo info = source?.GetType().GetEvent(eventName)
                    ?? throw new MissingMemberException($"{source?.GetType().Name ?? "A missing object"} has no event {eventName}");
                ParameterExpression[] parameters = info.EventHandlerType.GetMethod("Invoke").GetParameters()
                    .Select(parameter => Expression.Parameter(parameter.ParameterType, parameter.Name)).ToArray();
                MethodInfo handler = FindHandler(target.GetType(), handlerName, parameters.Length)
                    ?? throw new MissingMethodException($"{target.GetType().Name} has no handler {handlerName} for {eventName}");
                Expression call = Expression.Call(Expression.Constant(target), RunHandler, Expression.Constant(handler),
                    Expression.NewArrayInit(typeof(object), parameters.Select(parameter => Expression.Convert(parameter, typeof(object)))));
                info.AddEventHandler(source, Expression.Lambda(info.EventHandlerType, call, parameters).Compile());
            }
            catch (Exception exception)
            {
                SceneLogic.LogError(exception);
            }
        }

        private static MethodInfo FindHandler(Type type, string name, int parameterCount)
        {
            for (; type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(candidate => candidate.Name == name && candidate.GetParameters().Length == parameterCount);
                if (method != null)
                {
                    return method;
                }
            }

            return null;
        }
    }
}
