/*
 * Relays each command raised by the static Helper.CommandRequested event to the assigned
 * CommandPipe.
 */
using UnityEngine;

namespace Evvavo.Client
{
    public class CommandPipeListener : MonoBehaviour
    {
        [SerializeField] private CommandPipe _commandPipe;

        private void Awake()
        {
            Helper.CommandRequested += OnCommandRequested;
        }

        private void OnCommandRequested(object command)
        {
            _commandPipe.SendPipeCommand(command, true);
        }

        private void OnDestroy()
        {
            // Unsubscribing matters because the event is static and would otherwise keep calling a
            // destroyed component.
            Helper.CommandRequested -= OnCommandRequested;
        }
    }
}
