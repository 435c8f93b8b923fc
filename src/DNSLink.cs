namespace VELVETO
{
    /// <summary>
    /// One link from a location. It holds the link's name, id, type letter, whether it is virtual,
    /// and the location at its other end.
    /// </summary>
    public class DNSLink
    {
        #region Public Data
        public string               Data_Name;
        public long                 Data_ID;            // Incremental ID used to track connection
        public char                 Data_Type;          // "K" for Link on one-location-panel, "R" for Remote, "E" for Existing Pipe, "N" for New Link
        public bool                 Data_Virtual;       // Virtual Link must be eaten
        public DNSLocation          Data_Location;      // Other location with this Link
        #endregion
        #region Contructor
        /// <summary>
        /// Stores the arguments unchanged, with no checks. The type letter and location are taken
        /// as given, including null.
        /// </summary>
        public DNSLink (string Nm, char Ty, long SelId, bool Vir, DNSLocation Loc)
        {
            Data_Name = Nm;
            Data_Type = Ty;
            Data_ID = SelId;
            Data_Virtual = Vir;
            Data_Location = Loc;
        }
        #endregion
    }
}
