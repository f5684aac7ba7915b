namespace Evvavo.DesktopEditor.Commands
{
    public static class CommandExtensions
    {
        /// <summary>
        /// Runs the command, so that <c>new SomeCommand(...).Execute()</c> does what it says.
        /// </summary>
        public static void Execute(this Command command) => ((ICommand) command).Execute();
    }
}
