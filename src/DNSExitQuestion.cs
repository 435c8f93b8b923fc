namespace VELVETO
{
    /// <summary>
    /// Asks before the program closes. ShowDialog returns DialogResult.Yes or DialogResult.No.
    /// </summary>
    public class DNSExitQuestion : DNSQuestion
    {
        public DNSExitQuestion()
            : base("DNS - Exit", "Exit Data Net System?")
        {
        }
    }
}
