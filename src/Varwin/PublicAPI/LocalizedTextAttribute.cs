/*
 * Attributes that give a logic member its display text in several languages. Each concrete
 * attribute only forwards to one of two base constructors: the named-language one, which keeps
 * just the English text in Texts, or the positional one, which keeps the whole list and picks En,
 * Kk, Zh, Ko and Ru out of it by index. Calls with up to four strings bind to the named form,
 * because it needs no params expansion; five or more take the positional form.
 */
using System;

namespace Varwin.PublicAPI
{
    /// <summary>
    /// A logic attribute's display text per language. It is given either by the named languages,
    /// or by the full positional list of locale texts: 42 of them, or 43 where a second language
    /// stands at index 1 (kk) and the rest move one place on.
    /// </summary>
    public abstract class LocalizedTextAttribute : Attribute
    {
        /// <summary>
        /// The whole positional list when one is given, else a one-item array holding only the
        /// English text.
        /// </summary>
        public string[] Texts { get; }
        public string En { get; }
        public string Ru { get; }
        public string Zh { get; }
        public string Ko { get; }
        public string Kk { get; }

        protected LocalizedTextAttribute(string en, string ru, string zh, string ko)
        {
            En = en;
            Ru = ru;
            Zh = zh;
            Ko = ko;
            Texts = new[] { en };
        }

        protected LocalizedTextAttribute(string en, string second, string third, string[] rest)
        {
            Texts = new string[3 + rest.Length];
            Texts[0] = en;
            Texts[1] = second;
            Texts[2] = third;
            rest.CopyTo(Texts, 3);
            // A list longer than 42 has the extra entry at index 1, so every later index moves by
            // one: with 43 texts Zh, Ko and Ru come from 8, 24 and 31, and with 42 from 7, 23 and
            // 30.
            int shift = Texts.Length > 42 ? 1 : 0;
            En = en;
            // Kk is only set in the 43-entry layout; a shorter list leaves it null.
            Kk = shift == 1 ? second : null;
            Zh = Text(7 + shift);
            Ko = Text(23 + shift);
            Ru = Text(30 + shift);
        }

        /// <summary>
        /// A short list gives null for languages past its end; with ten texts Zh is Texts[7] while
        /// Ko and Ru are null.
        /// </summary>
        private string Text(int index) => index < Texts.Length ? Texts[index] : null;
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class VariableAttribute : LocalizedTextAttribute
    {
        public VariableAttribute(string en, string ru = null, string zh = null, string ko = null) : base(en, ru, zh, ko) { }
        public VariableAttribute(string en, string second, string third, params string[] rest) : base(en, second, third, rest) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ActionAttribute : LocalizedTextAttribute
    {
        public ActionAttribute(string en, string ru = null, string zh = null, string ko = null) : base(en, ru, zh, ko) { }
        public ActionAttribute(string en, string second, string third, params string[] rest) : base(en, second, third, rest) { }
    }

    [AttributeUsage(AttributeTargets.Event)]
    public class EventAttribute : LocalizedTextAttribute
    {
        public EventAttribute(string en, string ru = null, string zh = null, string ko = null) : base(en, ru, zh, ko) { }
        public EventAttribute(string en, string second, string third, params string[] rest) : base(en, second, third, rest) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class CheckerAttribute : LocalizedTextAttribute
    {
        public CheckerAttribute(string en, string ru = null, string zh = null, string ko = null) : base(en, ru, zh, ko) { }
        public CheckerAttribute(string en, string second, string third, params string[] rest) : base(en, second, third, rest) { }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event)]
    public class ArgsFormatAttribute : LocalizedTextAttribute
    {
        public ArgsFormatAttribute(string en, string ru = null, string zh = null, string ko = null) : base(en, ru, zh, ko) { }
        public ArgsFormatAttribute(string en, string second, string third, params string[] rest) : base(en, second, third, rest) { }
    }
}
