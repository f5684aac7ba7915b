/*
 * Picks a random number from a list, splits it into two addends that sum to it, and puts the
 * number on a scene object's text. It then runs another coroutine and waits for it to finish.
 * Results live in LogicVariable fields, so the other coroutines of this partial class can read
 * them. The addends must be set before the nested coroutine starts.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using Varwin;
using UnityEngine;


namespace Varwin
{
    public partial class LogicOfScene15 : SceneLogic
    {
        private LogicVariable Erika;
        private LogicVariable marshrut_neonovaya_viveska;
        private LogicVariable Pifagor_3_treugolnik;
        private LogicVariable Pifagor_7;
        private LogicVariable Pifagor_4_tekst;
        private LogicVariable rezultat;
        private LogicVariable Tekushchee_chislo;
        private LogicVariable dvizhenie_shara_po_tsilindram;
        private LogicVariable Piramida_treugolnik;
        private LogicVariable Tochka_1_neonovaya_4;
        private LogicVariable Spisok_knopok;
        private LogicVariable Pervoe_slagaemoe;
        private LogicVariable Spisok_sluchainikh_tochek_poyavleniya;
        private LogicVariable Kolvo_slagaemikh;
        private LogicVariable Vtoroe_slagaemoe;
        private LogicVariable Tochka_shar_2;
        private LogicVariable Tochka_piramida_2;
        private LogicVariable Tochka_1_neonovaya_1;
        private LogicVariable Tochka_1_neonovaya_2;
        private LogicVariable Tochka_1_neonovaya_3;
        private LogicVariable Treugolnik_1;
        private LogicVariable Treugolnik_2;
        private LogicVariable Treugolnik_3;
        private LogicVariable Spisok_chisel;
        private LogicVariable Tochka_shar_1;
        private LogicVariable Tochka_shar_3;
        private LogicVariable Tochka_shar_4;
        private LogicVariable Tochka_shar_5;
        private LogicVariable Tochka_piramida1;
        private LogicVariable Tochka_piramida3;
        private LogicVariable Tochka_piramida4;
        private LogicVariable Tochka_piramida5;
        private LogicVariable Tochka_piramida6;
        private LogicVariable Tochka_piramida7;
        private LogicVariable Tochka_piramida8;
        private LogicVariable Tochka_piramida9;
        private LogicVariable Tochka_piramida10;
        private LogicVariable c;
        private LogicVariable Spisok_slagaemikh;
        private LogicVariable a;
        private LogicVariable b;


        /// <summary>
        /// Runs as a coroutine; the logger scope opened here is closed only after the nested
        /// coroutine has finished.
        /// </summary>
        System.Collections.IEnumerator Razbivka_chisla()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope((@"aeR7b_1(ck@;]@1RZmJ5"));

            logger.Log((@"C`)Hh--fbG:P96%KX}@N"));
            Tekushchee_chislo.Value = VList.GetRandomItem(Spisok_chisel.Value, false);
            logger.Log((@"@wkUCm#Ot=Bub~@Ix0Gq"));
            // The first addend is a random integer bounded below by 1 and above by the chosen
            // number.
            Pervoe_slagaemoe.Value = VMath.RandomInt(1, Tekushchee_chislo.Value);
            logger.Log((@"=nMN%vq^fO6FW-,Zqay7"));
            // Must follow the line above, because the second addend is the remainder. Example:
            // number 10 and first addend 4 give second addend 6.
            Vtoroe_slagaemoe.Value = VMath.Subtraction(Tekushchee_chislo.Value, Pervoe_slagaemoe.Value);
            logger.Log((@":;LB^zfZ?MfNg^4Nn%F?"));
            Collection.Get(142).SetTextBlockly(Tekushchee_chislo.Value);
            logger.Log((@"j~_[*R[%mY8Xk/2RW5T_"));
            // Yielding on StartCoroutine suspends this method until the nested coroutine ends, so
            // it sees the current number and both addends.
            yield return StartCoroutine(Sozdanie_spiska_slagaemikh());

            BlocklyLogger.ExitScope(logger);

            // Waits one more frame before the coroutine ends.
            yield return null;
        }
    }
}
