/*
 * Turns a pair of numbered input and output indices into type-tagged codes, then writes them with
 * their addresses as fixed-width hexadecimal strings. The constructor picks a numeric range and a
 * tag for each type character. The three getters join the stored fields in different orders.
 */
namespace VELVETO {
    public class DNSXFerTable {
        public int In_Idx;
        public long In_Address;
        public int Out_Idx;
        public long Out_Address;
        public string Data_Name = "";
        public long In_ID;
        public long Out_ID;

        public DNSXFerTable( char InType, int InIdx, long InAddr, int OutIdx, long OutAddr, string DataName, long InID, long OutID ) {
            In_Address = InAddr;
            Out_Address = OutAddr;
            Data_Name = DataName;
            In_ID = InID;
            Out_ID = OutID;

            // Each branch subtracts its range base, so an index inside the range becomes its
            // offset. For example, type 'A' with InIdx 30005 gives 5, and OR with 0x1000 makes
            // 0x1005. The bounds are exclusive, so 30000 itself falls back to 0 before tagging.
            switch ( InType ) {
                case 'A':
                    if ( InIdx > 30000 && InIdx < 40000 ) {
                        In_Idx = InIdx - 30000;
                    } else {
                        In_Idx = 0;
                    }
                    if ( OutIdx > 40000 && OutIdx < 50000 ) {
                        Out_Idx = OutIdx - 40000;
                    } else {
                        Out_Idx = 0;
                    }
                    In_Idx = In_Idx | 0x1000;                // 0001 0000 0000 0000 binary
                    Out_Idx = Out_Idx | 0x5000;
                    break;
                case 'C':
                    if ( InIdx > 20000 && InIdx < 30000 ) {
                        In_Idx = InIdx - 20000;
                    } else {
                        In_Idx = 0;
                    }
                    if ( OutIdx > 50000 && OutIdx < 60000 ) {
                        Out_Idx = OutIdx - 50000;
                    } else {
                        Out_Idx = 0;
                    }
                    In_Idx = In_Idx | 0x2000;                // 0010 0000 0000 0000
                    Out_Idx = Out_Idx | 0x6000;
                    break;
                // Any other type character uses 10001–19999 for input and 1–9999 for output. The
                // input index gets no tag, so an out-of-range input stays plain 0.
                default:
                    if ( InIdx > 10000 && InIdx < 20000 ) {
                        In_Idx = InIdx - 10000;
                    } else {
                        In_Idx = 0;
                    }
                    if ( OutIdx > 0 && OutIdx < 10000 ) {
                        Out_Idx = OutIdx;
                    } else {
                        Out_Idx = 0;
                    }
                    Out_Idx = Out_Idx | 0x4000;                 // 0100 0000 0000 0000
                    break;
            }

        }  // DNSXFerTable


        /// <summary>
        /// Produces 24 hex digits: the output code, then the input code, then the input address. A
        /// negative address prints as its 16-digit two's-complement form.
        /// </summary>
        public string Get_In_String() {
            return Out_Idx.ToString( "X4" ) + In_Idx.ToString( "X4" ) + In_Address.ToString( "X16" ) ;
 
        }  // Get_In_String


        /// <summary>
        /// Uses the same 24-digit layout, with the two codes swapped and the output address
        /// instead.
        /// </summary>
        public string Get_Out_String() {
            return In_Idx.ToString( "X4" ) + Out_Idx.ToString( "X4" ) + Out_Address.ToString( "X16" ) ;

        }  // Get_Out_String


        /// <summary>
        /// Produces 40 hex digits: the input code and address, then the output code and address.
        /// </summary>
        public string Get_XFer_String() {
            return In_Idx.ToString( "X4" ) + In_Address.ToString( "X16" ) + Out_Idx.ToString( "X4" ) + Out_Address.ToString( "X16" );

        }  // Get_XFer_String
    }  // class DNSXFerTable
}
