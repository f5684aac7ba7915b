namespace Evvavo
{
    public partial class InputFieldIpValidation
    {
        /// <summary>
        /// Lets only what an address and port are written with into the field: digits, '.' and ':'.
        /// </summary>
        private char OnValidateInput(string text, int charIndex, char addedChar) => char.IsDigit(addedChar) || addedChar == '.' || addedChar == ':' ? addedChar : '\0';
    }
}
