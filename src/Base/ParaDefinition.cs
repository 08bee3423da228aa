/*
 * Holds fixed lookup tables for a set of named parameters: a unit text per name, a range text per
 * name, and named visibility filters that mark each name as shown (1) or hidden (0). The
 * constructor builds every table, and all of them are keyed by the same 21 parameter names.
 * GetParaLimit and IsParaValid both read a name's range text and split it at the "..." separator
 * into a minimum and a maximum, turning decimal commas into dots. An "ON/OFF" range is treated as
 * the pair 0 and 1. Neither method lets an exception escape: an unknown name or a value that
 * cannot be parsed gives false.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.AW.PowerSources.RPC.Base
{
	/// <summary>
	/// Each instance builds its own tables in the constructor, and the three public Hashtable
	/// fields can be changed by callers after that.
	/// </summary>
	internal class ParaDefinition
    {
        //Definition dictionary for parameters unit
        public Hashtable _hashUnitDef;

        #region Hashtable unit definition
        //*****************************************
        //* Hashtable unit  
        //******************************************
        //Definition dictionary for parameters value limitation
        public Hashtable _hashRangeDef;
        #endregion

        #region Hashtable limit range definition
        //******************************************
        //* Hashtable limit wefdata range
        //******************************************
        //Definition dictionary for parameters filter
        public Hashtable _hashFilterDef;
        #endregion

        #region Hashtable weld filter definition
        //******************************************
        //* Hashtable Filter definition
        //******************************************
        // Private subfilter definition
        private Hashtable _hashSubFilterDef;
        #endregion

        #region Constructor
        //******************************************
        //* Constructor
	    //******************************************
        public ParaDefinition()
        {
            //Initialise the component
            InitializeCustomComponents();
        }
        #endregion

        #region InitializeCustomComponents
        //******************************************
        //* InitializeCustomComponents
	    //******************************************
        private void InitializeCustomComponents()
        {
            // Unit table: the name maps to its unit text, and "-" marks names that have no unit.
            // The indexer adds a new key or replaces an existing one, so if a name were listed
            // twice, the later value would win without any error.
            _hashUnitDef = new Hashtable();
            _hashUnitDef["UserCreepStartLevel"] = "%";
            _hashUnitDef["CraterLevel"] = "%";
            _hashUnitDef["CraterTime"] = "s";
            _hashUnitDef["UserSetWFSpeed"] = "m/min";
            _hashUnitDef["CraterStepLevel"] = "%";
            _hashUnitDef["WeldingProcess"] = "-";
            _hashUnitDef["PostCurrentTime"] = "s";
            _hashUnitDef["HotStartOn"] = "-";
            _hashUnitDef["StartPower"] = "-";
            _hashUnitDef["CreepStartOn"] = "-";
            _hashUnitDef["ProgramNumber"] = "-";
            _hashUnitDef["Dynamic"] = "-";
            _hashUnitDef["UserSetVoltage"] = "V";
            _hashUnitDef["CraterFillOn"] = "-";
            _hashUnitDef["PenetrationOn"] = "-";
            _hashUnitDef["FineTuning"] = "-";
            _hashUnitDef["PenetrationLevel"] = "%";
            _hashUnitDef["CurrentTolerance"] = "A";
            _hashUnitDef["VoltageTolerance"] = "V";
            _hashUnitDef["CurrentToleranceTime"] = "s";
            _hashUnitDef["WFSpeedToleranceTime"] = "s";         

            // Range table: each entry is either "min...max" written with decimal commas or the
            // text "ON/OFF". The parsers below need exactly three dots between the two limits and
            // no dot inside either limit. For example, "1,0...25,0" yields 1.0 and 25.0, while
            // "1.0...25.0" would be cut off at its first dot.
            _hashRangeDef = new Hashtable();
            _hashRangeDef["UserCreepStartLevel"] = "10...170";
            _hashRangeDef["CraterLevel"] = "10...90";
            _hashRangeDef["CraterTime"] = "0,0...9,9";
            _hashRangeDef["UserSetWFSpeed"] = "1,0...25,0";
            _hashRangeDef["CraterStepLevel"] = "10...90";
            _hashRangeDef["WeldingProcess"] = "1...10";
            _hashRangeDef["PostCurrentTime"] = "-9...9";
            _hashRangeDef["HotStartOn"] = "ON/OFF";
            _hashRangeDef["StartPower"] = "-9...9";
            _hashRangeDef["CreepStartOn"] = "ON/OFF";
            _hashRangeDef["ProgramNumber"] = "10...999";
            _hashRangeDef["Dynamic"] = "-9...9";
            _hashRangeDef["UserSetVoltage"] = "10,0...48,0";
            _hashRangeDef["CraterFillOn"] = "ON/OFF";
            _hashRangeDef["PenetrationOn"] = "ON/OFF";
            _hashRangeDef["FineTuning"] = "-50...50";
            _hashRangeDef["PenetrationLevel"] = "-50...50";
            _hashRangeDef["CurrentTolerance"] = "20...50";
            _hashRangeDef["VoltageTolerance"] = "0,5...5,0";
            _hashRangeDef["CurrentToleranceTime"] = "0,5...1,0";
            _hashRangeDef["WFSpeedToleranceTime"] = "0,5...1,0";           

            // Filter table: a filter name maps to its own Hashtable, which maps every parameter
            // name to 1 or 0.
            _hashFilterDef = new Hashtable();
            // Disabled is Show=0 Enable is Show=1

            _hashSubFilterDef = new Hashtable(); //Standard -- Show all parameters
            // Clear has no effect on a table that was just created. What keeps the filters apart
            // is the new Hashtable made on the line above.
            _hashSubFilterDef.Clear();
            _hashSubFilterDef["UserCreepStartLevel"] = 1;
            _hashSubFilterDef["CraterLevel"] = 1;
            _hashSubFilterDef["CraterTime"] = 1;
            _hashSubFilterDef["UserSetWFSpeed"] = 1;
            _hashSubFilterDef["CraterStepLevel"] = 1;
            _hashSubFilterDef["WeldingProcess"] = 1;
            _hashSubFilterDef["PostCurrentTime"] = 1;
            _hashSubFilterDef["HotStartOn"] = 1;
            _hashSubFilterDef["StartPower"] = 1;
            _hashSubFilterDef["CreepStartOn"] = 1;
            _hashSubFilterDef["ProgramNumber"] = 1;
            _hashSubFilterDef["Dynamic"] = 1;
            _hashSubFilterDef["UserSetVoltage"] = 1;
            _hashSubFilterDef["CraterFillOn"] = 1;
            _hashSubFilterDef["PenetrationOn"] = 1;
            _hashSubFilterDef["FineTuning"] = 1;
            _hashSubFilterDef["PenetrationLevel"] = 1;
            _hashSubFilterDef["CurrentTolerance"] = 1;
            _hashSubFilterDef["VoltageTolerance"] = 1;
            _hashSubFilterDef["CurrentToleranceTime"] = 1;
            _hashSubFilterDef["WFSpeedToleranceTime"] = 1;
            // Only the reference is stored, not a copy. Because of this, the field must point to a
            // fresh Hashtable before the next filter is filled; otherwise the writes would also
            // change "All", where every name is 1.
            _hashFilterDef["All"] = _hashSubFilterDef;

            // "Switch" shows exactly four names, HotStartOn, CreepStartOn, CraterFillOn and
            // PenetrationOn, and hides the other 17.
            _hashSubFilterDef = new Hashtable(); //Switch/start arc service mode hide not used paras
            _hashSubFilterDef.Clear();
            _hashSubFilterDef["UserCreepStartLevel"] = 0;
            _hashSubFilterDef["CraterLevel"] = 0;
            _hashSubFilterDef["CraterTime"] = 0;
            _hashSubFilterDef["UserSetWFSpeed"] = 0;
            _hashSubFilterDef["CraterStepLevel"] = 0;
            _hashSubFilterDef["WeldingProcess"] = 0;
            _hashSubFilterDef["PostCurrentTime"] = 0;
            _hashSubFilterDef["HotStartOn"] = 1;
            _hashSubFilterDef["StartPower"] = 0;
            _hashSubFilterDef["CreepStartOn"] = 1;
            _hashSubFilterDef["ProgramNumber"] = 0;
            _hashSubFilterDef["Dynamic"] = 0;
            _hashSubFilterDef["UserSetVoltage"] = 0;
            _hashSubFilterDef["CraterFillOn"] = 1;
            _hashSubFilterDef["PenetrationOn"] = 1;
            _hashSubFilterDef["FineTuning"] = 0;
            _hashSubFilterDef["PenetrationLevel"] = 0;
            _hashSubFilterDef["CurrentTolerance"] = 0;
            _hashSubFilterDef["VoltageTolerance"] = 0;
            _hashSubFilterDef["CurrentToleranceTime"] = 0;
            _hashSubFilterDef["WFSpeedToleranceTime"] = 0; 
            _hashFilterDef["Switch"] = _hashSubFilterDef;

            // "General" shows nine names: UserSetWFSpeed, WeldingProcess, HotStartOn,
            // CreepStartOn, ProgramNumber, Dynamic, UserSetVoltage, CraterFillOn and FineTuning.
            _hashSubFilterDef = new Hashtable(); //General
            _hashSubFilterDef.Clear();
            _hashSubFilterDef["UserCreepStartLevel"] = 0;
            _hashSubFilterDef["CraterLevel"] = 0;
            _hashSubFilterDef["CraterTime"] = 0;
            _hashSubFilterDef["UserSetWFSpeed"] = 1;
            _hashSubFilterDef["CraterStepLevel"] = 0;
            _hashSubFilterDef["WeldingProcess"] = 1;
            _hashSubFilterDef["PostCurrentTime"] = 0;
            _hashSubFilterDef["HotStartOn"] = 1;
            _hashSubFilterDef["StartPower"] = 0;
            _hashSubFilterDef["CreepStartOn"] = 1;
            _hashSubFilterDef["ProgramNumber"] = 1;
            _hashSubFilterDef["Dynamic"] = 1;
            _hashSubFilterDef["UserSetVoltage"] = 1;
            _hashSubFilterDef["CraterFillOn"] = 1;
            _hashSubFilterDef["PenetrationOn"] = 0;
            _hashSubFilterDef["FineTuning"] = 1;
            _hashSubFilterDef["PenetrationLevel"] = 0;
            _hashSubFilterDef["CurrentTolerance"] = 0;
            _hashSubFilterDef["VoltageTolerance"] = 0;
            _hashSubFilterDef["CurrentToleranceTime"] = 0;
            _hashSubFilterDef["WFSpeedToleranceTime"] = 0;
            _hashFilterDef["General"] = _hashSubFilterDef;
            
            // "MIG" shows eight names: UserCreepStartLevel, UserSetWFSpeed, WeldingProcess,
            // PostCurrentTime, StartPower, CreepStartOn, Dynamic and UserSetVoltage.
            _hashSubFilterDef = new Hashtable();
            _hashSubFilterDef.Clear(); //MIG
            _hashSubFilterDef["UserCreepStartLevel"] = 1;
            _hashSubFilterDef["CraterLevel"] = 0;
            _hashSubFilterDef["CraterTime"] = 0;
            _hashSubFilterDef["UserSetWFSpeed"] = 1;
            _hashSubFilterDef["CraterStepLevel"] = 0;
            _hashSubFilterDef["WeldingProcess"] = 1;
            _hashSubFilterDef["PostCurrentTime"] = 1;
            _hashSubFilterDef["HotStartOn"] = 0;
            _hashSubFilterDef["StartPower"] = 1;
            _hashSubFilterDef["CreepStartOn"] = 1;
            _hashSubFilterDef["ProgramNumber"] = 0;
            _hashSubFilterDef["Dynamic"] = 1;
            _hashSubFilterDef["UserSetVoltage"] = 1;
            _hashSubFilterDef["CraterFillOn"] = 0;
            _hashSubFilterDef["PenetrationOn"] = 0;
            _hashSubFilterDef["FineTuning"] = 0;
            _hashSubFilterDef["PenetrationLevel"] = 0;
            _hashSubFilterDef["CurrentTolerance"] = 0;
            _hashSubFilterDef["VoltageTolerance"] = 0;
            _hashSubFilterDef["CurrentToleranceTime"] = 0;
            _hashSubFilterDef["WFSpeedToleranceTime"] = 0;
            _hashFilterDef["MIG"] = _hashSubFilterDef;

            // "1-MIG" shows every name except UserSetVoltage, PenetrationOn and PenetrationLevel.
            _hashSubFilterDef = new Hashtable(); //1-MIG
            _hashSubFilterDef.Clear();
            _hashSubFilterDef["UserCreepStartLevel"] = 1;
            _hashSubFilterDef["CraterLevel"] = 1;
            _hashSubFilterDef["CraterTime"] = 1;
            _hashSubFilterDef["UserSetWFSpeed"] = 1;
            _hashSubFilterDef["CraterStepLevel"] = 1;
            _hashSubFilterDef["WeldingProcess"] = 1;
            _hashSubFilterDef["PostCurrentTime"] = 1;
            _hashSubFilterDef["HotStartOn"] = 1;
            _hashSubFilterDef["StartPower"] = 1;
            _hashSubFilterDef["CreepStartOn"] = 1;
            _hashSubFilterDef["ProgramNumber"] = 1;
            _hashSubFilterDef["Dynamic"] = 1;
            _hashSubFilterDef["UserSetVoltage"] = 0;
            _hashSubFilterDef["CraterFillOn"] = 1;
            _hashSubFilterDef["PenetrationOn"] = 0;
            _hashSubFilterDef["FineTuning"] = 1;
            _hashSubFilterDef["PenetrationLevel"] = 0;
            _hashSubFilterDef["CurrentTolerance"] = 1;
            _hashSubFilterDef["VoltageTolerance"] = 1;
            _hashSubFilterDef["CurrentToleranceTime"] = 1;
            _hashSubFilterDef["WFSpeedToleranceTime"] = 1;
            _hashFilterDef["1-MIG"] = _hashSubFilterDef;
            
            // "WISE" holds the same 1 and 0 values as "1-MIG", name for name, but as a separate
            // table, so changing one does not change the other.
            _hashSubFilterDef = new Hashtable(); //WISE
            _hashSubFilterDef.Clear();
            _hashSubFilterDef["UserCreepStartLevel"] = 1;
            _hashSubFilterDef["CraterLevel"] = 1;
            _hashSubFilterDef["CraterTime"] = 1;
            _hashSubFilterDef["UserSetWFSpeed"] = 1;
            _hashSubFilterDef["CraterStepLevel"] = 1;
            _hashSubFilterDef["WeldingProcess"] = 1;
            _hashSubFilterDef["PostCurrentTime"] = 1;
            _hashSubFilterDef["HotStartOn"] = 1;
            _hashSubFilterDef["StartPower"] = 1;
            _hashSubFilterDef["CreepStartOn"] = 1;
            _hashSubFilterDef["ProgramNumber"] = 1;
            _hashSubFilterDef["Dynamic"] = 1;
            _hashSubFilterDef["UserSetVoltage"] = 0;
            _hashSubFilterDef["CraterFillOn"] = 1;
            _hashSubFilterDef["PenetrationOn"] = 0;
            _hashSubFilterDef["FineTuning"] = 1;
            _hashSubFilterDef["PenetrationLevel"] = 0;
            _hashSubFilterDef["CurrentTolerance"] = 1;
            _hashSubFilterDef["VoltageTolerance"] = 1;
            _hashSubFilterDef["CurrentToleranceTime"] = 1;
            _hashSubFilterDef["WFSpeedToleranceTime"] = 1;
            // Once the constructor finishes, the private field still refers to the "WISE" table.
            _hashFilterDef["WISE"] = _hashSubFilterDef; 
        }
        #endregion

        #region GetParaLimit
        //******************************************
        //* GetParaLimit
        //******************************************
        public bool GetParaLimit(string aKey, out string minLimit, out string maxLimit)
        {
            try
            {
                // For a name that is not in the table, the Hashtable indexer returns null and
                // ToString then throws; a null key throws as well. Both cases end in the catch
                // block and return false.
                if (_hashRangeDef[aKey].ToString() == "ON/OFF")
                {
                    // The limits are returned as the texts "0" and "1", which are the only two
                    // values IsParaValid accepts for an ON/OFF name.
                    minLimit = "0";
                    maxLimit = "1";
                    return true;
                }
                else
                {
                    // The limits stay as text and are never parsed as numbers here, so the caller
                    // decides how to read them.
                    string range = _hashRangeDef[aKey].ToString();

                    string str1 = "";
                    string str2 = "";
                    int i;
                    // The loop copies characters up to the first dot and writes each comma as a
                    // dot. If the range has no dot at all, the index runs past the end and throws,
                    // which also gives false.
                    for (i = 0; range[i] != '.'; i++)
                    {
                        if (range[i] == ',')
                        {
                            str1 += '.';
                        }
                        else
                        {
                            str1 += range[i];
                        }
                    }
                    // At this point i sits on the first dot of "...", and adding 3 moves it to the
                    // first character of the maximum. For example, with "0,0...9,9" the loop stops
                    // at i = 3, the jump makes i = 6, and the second loop collects "9.9".
                    i += 3;
                    for (; i < range.Length; i++)
                    {
                        if (range[i] == ',')
                        {
                            str2 += '.';
                        }
                        else
                        {
                            str2 += range[i];
                        }
                    }
                    // For example, "10,0...48,0" yields "10.0" and "48.0". Since the decimal mark
                    // is now a dot, a caller must parse these with a culture that uses dots, as
                    // IsParaValid does with the invariant culture.
                    minLimit = str1;
                    maxLimit = str2;
                    return true;
                }
            }
            catch
            {
                // Out parameters must be assigned before the method returns, so a failure still
                // sets both of them to empty strings.
                minLimit = string.Empty;
                maxLimit = string.Empty;
                return false;
            }
        }
        #endregion

        #region IsParaValid
        //******************************************
        //* IsParaValid
        //******************************************
        public bool IsParaValid(string aKey, string aValue)
        {
            try
            {
                // An ON/OFF name accepts only the exact texts "1" or "0"; text such as "1.0" or
                // "ON" is rejected.
                if (_hashRangeDef[aKey].ToString() == "ON/OFF")
                {
                    if (aValue == "1" || aValue == "0")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // This repeats the range split from GetParaLimit step for step, so any change
                    // to the range format must be made in both methods.
                    string range = _hashRangeDef[aKey].ToString();
                    
                    string str1 = "";
                    string str2 = "";
                    int i;
                    for (i = 0; range[i] != '.'; i++)
                    {
                        if (range[i] == ',')
                        {
                            str1 += '.';
                        }
                        else
                        {
                            str1 += range[i];
                        }
                    }
                    // The same three-position jump as in GetParaLimit: it moves from the first dot
                    // of "..." to the first character of the maximum.
                    i += 3;
                    for (; i < range.Length; i++)
                    {
                        if (range[i] == ',')
                        {
                            str2 += '.';
                        }
                        else
                        {
                            str2 += range[i];
                        }
                    }
                    // Both limits are inclusive. They were rewritten with a dot, so they are read
                    // in the invariant culture; the value comes in the current one.
                    if (Convert.ToDouble(aValue) >= Convert.ToDouble(str1, System.Globalization.CultureInfo.InvariantCulture) && Convert.ToDouble(aValue) <= Convert.ToDouble(str2, System.Globalization.CultureInfo.InvariantCulture))
                    {
                        // For PostCurrentTime, whose range is "-9...9", the value "-9" is accepted
                        // because it equals the minimum, while "10" is rejected.
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch
            {
                // A value that does not parse as a number, or a name that is not in the table,
                // ends up here and is reported as invalid rather than raising an error.
                return false;
            }
        }
        #endregion
    }
}
