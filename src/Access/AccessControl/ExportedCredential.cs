namespace AccessControl
{
    /// <summary>
    /// A credential handed out for an external wallet: its id and the content the wallet imports.
    /// </summary>
    public class ExportedCredential
    {
        public string CredentialId { get; set; }
        public string Content { get; set; }
    }
}
