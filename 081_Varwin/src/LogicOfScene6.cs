using Varwin;

namespace Varwin
{
    public partial class LogicOfScene6 : SceneLogic
    {
        /// <summary>
        /// Scene state kept as LogicVariable fields; this part declares them and gives no starting
        /// values, so other parts of the class must assign them before use.
        /// </summary>
        private LogicVariable SchetIgroka1;
        private LogicVariable ochered;
        private LogicVariable SilaVistrela;
        private LogicVariable SchyotIgroka2;
        private LogicVariable pulya;
        private LogicVariable OcheryodnostTablichek;
        private LogicVariable ProizvedenoVistrelov;
        private LogicVariable spisokPatronov;
        private LogicVariable tochkiRaspolozheniyaPatronov;
        private LogicVariable OcheryodnostTekstaTablichek;
        private LogicVariable tekstTablichek;
        private LogicVariable tochkiRaspolozheniyaMoneti;
    }
}
