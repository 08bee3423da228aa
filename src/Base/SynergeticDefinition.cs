/*
 * Builds a fixed table that maps three-digit program keys, stored as strings, to a description
 * text. Each description has three parts separated by "|": a number written with a decimal comma,
 * a material name and a gas mixture. The constructor fills the table once, and callers read it
 * through the public field.
 */
using System.Collections;

namespace DRAVEVIO.Robotics.AW.PowerSources.RPC.Base
{
    /// <summary>
    /// Each instance fills its own table, and the public field can be changed by callers after
    /// construction.
    /// </summary>
    public class SynergeticDefinition
    {
        /// <summary>
        /// Keys are strings. Looking up the int 101 therefore finds nothing, because a boxed int
        /// never equals the string "101"; a missing key makes the indexer return null.
        /// </summary>
        public Hashtable _hashSynDef;
        public SynergeticDefinition()
        {
            // Add throws ArgumentException if a key is already present, so listing any key twice
            // would make the constructor fail. This differs from the indexer assignment used in
            // ParaDefinition, which silently replaces.
            _hashSynDef = new Hashtable();
            // Splitting a value on '|' gives three parts. The first part uses a decimal comma, so
            // "0,8" has to become "0.8" before it is parsed with the invariant culture. Every key
            // here falls inside the "10...999" range that ParaDefinition gives ProgramNumber.
            _hashSynDef.Add("101", @"0,8|Fe|Ar+18%-25%CO2");
            _hashSynDef.Add("102", @"0,9|Fe|Ar+18%-25%CO2");
            _hashSynDef.Add("103", @"1,0|Fe|Ar+18%-25%CO2");
            _hashSynDef.Add("104", @"1,2|Fe|Ar+18%-25%CO2");
            _hashSynDef.Add("106", @"1,6|Fe|Ar+18%-25%CO2");
            _hashSynDef.Add("111", @"0,8|Fe|CO2");
            _hashSynDef.Add("112", @"0,9|Fe|CO2");
            _hashSynDef.Add("113", @"1,0|Fe|CO2");
            _hashSynDef.Add("114", @"1,2|Fe|CO2");
            _hashSynDef.Add("116", @"1,6|Fe|CO2");
            _hashSynDef.Add("121", @"0,8|Fe|Ar+8%CO2");
            _hashSynDef.Add("122", @"0,9|Fe|Ar+8%CO2");
            _hashSynDef.Add("123", @"1,0|Fe|Ar+8%CO2");
            _hashSynDef.Add("124", @"1,2|Fe|Ar+8%CO2");
            _hashSynDef.Add("126", @"1,6|Fe|Ar+8%CO2");
            _hashSynDef.Add("152", @"0,9|FEMC|Ar+18%-25%CO2");
            _hashSynDef.Add("154", @"1,2|FEMC|Ar+18%-25%CO2");
            _hashSynDef.Add("164", @"1,2|FEMC|CO2");
            _hashSynDef.Add("174", @"1,2|FEFC rutile|Ar+18%-25%CO2");
            _hashSynDef.Add("184", @"1,2|FEFC rutile|CO2");
            _hashSynDef.Add("194", @"1,2|FEFC basic|Ar+18%-25%CO2");
            _hashSynDef.Add("201", @"0,8|SS-316|Ar+2%CO2");
            _hashSynDef.Add("202", @"0,9|SS-316|Ar+2%CO2");
            _hashSynDef.Add("203", @"1,0|SS-316|Ar+2%CO2");
            _hashSynDef.Add("204", @"1,2|SS-316|Ar+2%CO2");
            _hashSynDef.Add("206", @"1,6|SS-316|Ar+2%CO2");
            _hashSynDef.Add("211", @"0,8|SS-316|Ar+30%He+1%O2");
            _hashSynDef.Add("212", @"0,9|SS-316|Ar+30%He+1%O2");
            _hashSynDef.Add("213", @"1,0|SS-316|Ar+30%He+1%O2");
            _hashSynDef.Add("214", @"1,2|SS-316|Ar+30%He+1%O2");
            _hashSynDef.Add("216", @"1,6|SS-316|Ar+30%He+1%O2");
            _hashSynDef.Add("221", @"0,8|SS-309|Ar+2%CO2");
            _hashSynDef.Add("222", @"0,9|SS-309|Ar+2%CO2");
            _hashSynDef.Add("223", @"1,0|SS-309|Ar+2%CO2");
            _hashSynDef.Add("224", @"1,2|SS-309|Ar+2%CO2");
            _hashSynDef.Add("231", @"0,8|SS-309|Ar+30%He+1%O2");
            _hashSynDef.Add("232", @"0,9|SS-309|Ar+30%He+1%O2");
            _hashSynDef.Add("233", @"1,0|SS-309|Ar+30%He+1%O2");
            _hashSynDef.Add("234", @"1,2|SS-309|Ar+30%He+1%O2");
            _hashSynDef.Add("242", @"0,9|FC-316|Ar+18-25%CO2");
            _hashSynDef.Add("244", @"1,2|FC-316|Ar+18-25%CO2");
            _hashSynDef.Add("252", @"0,9|FC-316|CO2");
            _hashSynDef.Add("254", @"1,2|FC-309L|Ar+18-25%CO2");
            _hashSynDef.Add("303", @"1,0|AL-5356|Ar");
            _hashSynDef.Add("304", @"1,2|AL-5356|Ar");
            _hashSynDef.Add("306", @"1,6|AL-5356|Ar");
            _hashSynDef.Add("313", @"1,0|AL-4043|Ar");
            _hashSynDef.Add("314", @"1,2|AL-4043|Ar");
            _hashSynDef.Add("316", @"1,6|AL-4043|Ar");
            _hashSynDef.Add("401", @"0,8|CuSi3|Ar");
            _hashSynDef.Add("402", @"0,9|CuSi3|Ar");
            _hashSynDef.Add("403", @"1,0|CuSi3|Ar");
            _hashSynDef.Add("404", @"1,2|CuSi3|Ar");
            _hashSynDef.Add("411", @"0,8|CuSi3|Ar+2%CO2");
            _hashSynDef.Add("412", @"0,9|CuSi3|Ar+2%CO2");
            _hashSynDef.Add("413", @"1,0|CuSi3|Ar+2%CO2");
            _hashSynDef.Add("421", @"0,8|CuAl8|Ar");
            _hashSynDef.Add("423", @"1,0|CuAl8|Ar");
            _hashSynDef.Add("424", @"1,2|CuAl8|Ar");
            // Keys in the 900s repeat descriptions that already appear under earlier keys; for
            // example, "903" has the same text as "103". A lookup from description back to key
            // therefore does not always give a single answer.
            _hashSynDef.Add("903", @"1,0|Fe|Ar+18%-25%CO2");
            _hashSynDef.Add("904", @"1,2|Fe|Ar+18%-25%CO2");
            _hashSynDef.Add("913", @"1,0|Fe|CO2");
            _hashSynDef.Add("914", @"1,2|Fe|CO2");
            _hashSynDef.Add("923", @"1,0|SS-316|Ar+2%CO2");
            _hashSynDef.Add("924", @"1,2|SS-316|Ar+2%CO2");
            _hashSynDef.Add("933", @"1,0|SS-316|Ar+30%He+1%O2");
            _hashSynDef.Add("934", @"1,2|SS-316|Ar+30%He+1%O2");
        }
    }
}
