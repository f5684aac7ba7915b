using Varwin;

namespace Varwin
{
    public partial class LogicOfScene6 : SceneLogic
    {
    }
}
