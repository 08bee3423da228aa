/*
 * Reads, creates, saves and deletes numbered memory channels on a device reached through the robot
 * controller's IO signals, and reads which channels are in use and the device's software versions.
 * Each request writes a command code, a checksum, the channel number where one applies and a fresh
 * frame ID to the goRpc<robot index> outputs. It then polls every 10 ms until the Ack input echoes
 * the command and the FrameID input echoes the frame, resends once partway through and gives up
 * past a limit. The checksum is the sum of the command, the frame ID and any channel number and
 * data sent. The command signals are mapped in the constructor, and the parameter inputs or
 * outputs are mapped by the methods that use them. Results come back as text: "true" on success,
 * otherwise a message, most of them starting with Error, Status or Exception.
 */
using System;
using System.Collections;
using DRAVEVIO.Robotics.Controllers.IOSystemDomain;
using DRAVEVIO.Robotics.Tps.Windows.Forms;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.AW.PowerSources.RPC.Base
{
    /// <summary>
    /// A dialog that drives the memory-channel protocol. All signal names are built as prefix +
    /// "Rpc" + robot index + suffix, so one instance serves only the robot whose index it read at
    /// construction.
    /// </summary>
    public class DeviceNetManager:IntegratedPSRPCBaseDialog
    {
        /// <summary>
        /// Controller whose IOSystem supplies every signal used here. This object creates it and
        /// disposes it.
        /// </summary>
        DRAVEVIO.Robotics.Controllers.Controller _controller = null;
        /// <summary>
        /// Command code of the request in progress. Each request method overwrites it before
        /// sending, and the wait loops compare Ack against the value written from it.
        /// </summary>
        private Byte _oCommand ;
        /// <summary>
        /// Checksum of the request in progress, rebuilt on every send or resend. It is a ushort, so
        /// sums above 65535 wrap.
        /// </summary>
        private ushort _oChecksum ;
        /// <summary>
        /// Handshake signals, mapped once by MapComSignals in the constructor and shared by every
        /// request. Outputs carry the request and inputs carry the reply.
        /// </summary>
        GroupSignal _goCommand = null;
        GroupSignal _goFrameID = null;
        GroupSignal _goChecksum = null;
        GroupSignal _giAck = null;
        GroupSignal _giFrameID = null;
        GroupSignal _giChecksum = null;
        GroupSignal _goMemoryChannelNumber = null;
        GroupSignal _giMemoryChannelNumber = null;
        GroupSignal _giStatus = null;
        
        /// <summary>
        /// Parameter inputs that hold a channel's data after a read request. They stay null until
        /// GetMemoryChannel calls MapInputSignals.
        /// </summary>
        DigitalSignal _diCreepStartOn = null;
        DigitalSignal _diHotStartOn = null;
        DigitalSignal _diCraterFillOn = null;
        DigitalSignal _diPenetrationOn = null;
        GroupSignal _giUserSetWFSpeed = null;
        GroupSignal _giUserSetVoltage = null;
        GroupSignal _giProgramNumber = null;
        GroupSignal _giUserCreepStartLevel = null;
        GroupSignal _giCraterStepLevel = null;
        GroupSignal _giCraterLevel = null;
        GroupSignal _giCraterTime = null;
        GroupSignal _giWeldingProcess = null;
        GroupSignal _giFineTuning = null;
        GroupSignal _giDynamic = null;
        GroupSignal _giStartPower = null;
        GroupSignal _giPostCurrentTime = null;
        GroupSignal _giPenetrationLevel = null;
        GroupSignal _giCurrentTolerance = null;
        GroupSignal _giVoltageTolerance = null;
        GroupSignal _giCurrentToleranceTime = null;
        GroupSignal _giWFSpeedToleranceTime = null;

        /// <summary>
        /// Parameter outputs that carry a channel's data for a write request. They stay null until
        /// NewMemoryChannel or SaveMemoryChannel calls MapOuputSignals.
        /// </summary>
        DigitalSignal _doCreepStartOn = null;
        DigitalSignal _doHotStartOn = null;
        DigitalSignal _doCraterFillOn = null;
        DigitalSignal _doPenetrationOn = null;
        GroupSignal _goUserSetWFSpeed = null;
        GroupSignal _goUserSetVoltage = null;
        GroupSignal _goProgramNumber = null;
        GroupSignal _goUserCreepStartLevel = null;
        GroupSignal _goCraterStepLevel = null;
        GroupSignal _goCraterLevel = null;
        GroupSignal _goCraterTime = null;
        GroupSignal _goWeldingProcess = null;
        GroupSignal _goFineTuning = null;
        GroupSignal _goDynamic = null;
        GroupSignal _goStartPower = null;
        GroupSignal _goPostCurrentTime = null;
        GroupSignal _goPenetrationLevel = null;
        GroupSignal _goCurrentTolerance = null;
        GroupSignal _goVoltageTolerance = null;
        GroupSignal _goCurrentToleranceTime = null;
        GroupSignal _goWFSpeedToleranceTime = null;

        /// <summary>
        /// Holds the channel last read by GetMemoryChannel, keyed by parameter name with scaled and
        /// signed values. It is replaced only when a read succeeds, so a failed read leaves the
        /// previous table in place.
        /// </summary>
        public Hashtable _hashMemoryChannel = null;

        /// <summary>
        /// Robot index as text, spliced into every signal name.
        /// </summary>
        private string _strRobotIndex;

        /// <summary>
        /// Disposes the controller and then every signal field in one try block, and swallows any
        /// exception. The base dispose runs in its own try, so it is reached even when disposing
        /// the fields fails.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (_controller != null)
                    {
                        _controller.Dispose();
                        _controller = null;
                    }
                    _goCommand.Dispose();
                    _goFrameID.Dispose();
                    _goChecksum.Dispose();
                    _giAck.Dispose();
                    _giFrameID.Dispose();
                    _giChecksum.Dispose();
                    _goMemoryChannelNumber.Dispose();
                    _giMemoryChannelNumber.Dispose();
                    _giStatus.Dispose();

                    _diCreepStartOn.Dispose();
                    _diHotStartOn.Dispose();
                    _diCraterFillOn.Dispose();
                    _diPenetrationOn.Dispose();
                    _giUserSetWFSpeed.Dispose();
                    _giUserSetVoltage.Dispose();
                    _giProgramNumber.Dispose();
                    _giUserCreepStartLevel.Dispose();
                    _giCraterLevel.Dispose();
                    _giCraterStepLevel.Dispose();
                    _giCraterTime.Dispose();
                    _giWeldingProcess.Dispose();
                    _giFineTuning.Dispose();
                    _giDynamic.Dispose();
                    _giStartPower.Dispose();
                    _giPostCurrentTime.Dispose();
                    _giPenetrationLevel.Dispose();
                    _giCurrentTolerance.Dispose();
                    _giVoltageTolerance.Dispose();
                    _giCurrentToleranceTime.Dispose();
                    _giWFSpeedToleranceTime.Dispose();

                    _doCreepStartOn.Dispose();
                    _doHotStartOn.Dispose();
                    _doCraterFillOn.Dispose();
                    _doPenetrationOn.Dispose();
                    _goUserSetWFSpeed.Dispose();
                    _goUserSetVoltage.Dispose();
                    _goProgramNumber.Dispose();
                    _goUserCreepStartLevel.Dispose();
                    _goCraterStepLevel.Dispose();
                    _goCraterLevel.Dispose();
                    _goCraterTime.Dispose();
                    _goWeldingProcess.Dispose();
                    _goFineTuning.Dispose();
                    _goDynamic.Dispose();
                    _goStartPower.Dispose();
                    _goPostCurrentTime.Dispose();
                    _goPenetrationLevel.Dispose();
                    _goCurrentTolerance.Dispose();
                    _goVoltageTolerance.Dispose();
                    _goCurrentToleranceTime.Dispose();
                    _goWFSpeedToleranceTime.Dispose();
                }
            }
            catch
            { }
            // Kept apart from the field disposal so a failure there cannot skip the base dialog's
            // cleanup.
            try
            {
                base.Dispose(disposing);
            }
            catch
            { }
        }
        /// <summary>
        /// Starting value only; the constructor body overwrites it with GlobelFrameID.
        /// </summary>
        private byte _oFrameID = (byte)1;

        /// <summary>
        /// Reads the robot index, creates the controller and maps the command signals. Any mapping
        /// or write failure is swallowed, so construction always succeeds, and a request method
        /// whose signals are still null ends in its catch and returns its Exception text.
        /// </summary>
        public DeviceNetManager()

        {

            // Must run before any mapping, because every signal name depends on this index.
            _strRobotIndex = this.RobIndex.ToString();

            _controller = new DRAVEVIO.Robotics.Controllers.Controller();

            _hashMemoryChannel = new Hashtable();

            // Continues the frame sequence from the value stored in GlobelFrameID, which every
            // request writes back.
            _oFrameID = this.GlobelFrameID;

            try
            {
                MapComSignals();
                // Clears the frame-ID output before any request is made. If MapComSignals failed,
                // _goFrameID is null and this throws into the empty catch.
                _goFrameID.GroupValue = (UInt32)0;
            }
            catch
            { }
        }


        /// <summary>
        /// Sends command 6 and, on status 0, returns which channels are in use as a string of 96
        /// '0'/'1' characters: eight bits from each of twelve input groups. Other statuses return
        /// an error text, and an exception returns the Exception text.
        /// </summary>
        public string GetAvailableMemoryChannels()
        {
            try
            {
                // Slot 0 stays unused so that slots 1 to 12 line up with the loop below. Slots 1
                // to 10 reuse the parameter-input names, and 11 and 12 are separate list signals;
                // all are looked up on every call.
                GroupSignal[] GroupMem = new GroupSignal[13];
                GroupMem[1] = (GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "WeldingProcess");
                GroupMem[2] = (GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "FineTuning");
                GroupMem[3] = (GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "Dynamic");
                GroupMem[4] = (GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "StartPower");
                GroupMem[5] = (GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "PostCurrentTime");
                GroupMem[6] = (GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "PenetrationLevel");
                GroupMem[7] = (GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "CurrentTolerance");
                GroupMem[8] = (GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "VoltageTolerance");
                GroupMem[9] = (GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "CurrentToleranceTime");
                GroupMem[10] = (GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "WFSpeedToleranceTime");
                GroupMem[11] = (GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "MemoryChannelList11");
                GroupMem[12] = (GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "MemoryChannelList12");
                // Counts 10 ms polls across both sends. It is not reset on resend, so the single
                // resend happens at 400 (about 4 s) and the call gives up after 800 (about 8 s).
                int iTimeOut = 0;
                bool bResend = true;
                while (bResend)
                {
                    bResend = false;
                    _oCommand = 6;
                    // Keeps the frame ID in 1..250. For example, 250 becomes 0 and then 1, and 7
                    // becomes 8. Each send gets a new ID, so an echo left over from an earlier
                    // request with the same command cannot satisfy the wait.
                    if (_oFrameID == 250)
                        _oFrameID = 0;
                    _oFrameID++;
                    GlobelFrameID = _oFrameID;
                    // Command 6 carries no channel number or data, so the checksum is only command
                    // + frame. For example, frame 12 gives 18.
                    _oChecksum = (System.UInt16)(_oFrameID + _oCommand);

                    _goCommand.GroupValue = (UInt32)(_oCommand);
                    _goChecksum.GroupValue = (UInt32)_oChecksum;
                    // The frame ID is the last request output written. The wait compares the echo
                    // against this output's own value rather than _oFrameID.
                    _goFrameID.GroupValue = (UInt32)_oFrameID;

                    // Waits until the reply echoes both the command and this frame. Either
                    // mismatch keeps polling.
                    while ((_giAck.GroupValue != _goCommand.GroupValue)
                            || (_goFrameID.GroupValue != _giFrameID.GroupValue))
                    {
                        System.Threading.Thread.Sleep(10);
                        iTimeOut += 1;
                        if (iTimeOut > 800)
                        {
                            return ("Error : Get Available Memory Channels Overtime");
                        }
                        // Reached only once, because the counter keeps rising after the resend, so
                        // at most two sends happen per call.
                        if (iTimeOut == 400)
                        {
                            bResend = true;
                            break;
                        }
                    }
                }
                // Rechecked because the loop above also ends this way when a resend's wait
                // succeeds. This guards the status read.
                if ((_giAck.GroupValue == _goCommand.GroupValue)
                        && (_goFrameID.GroupValue == _giFrameID.GroupValue))
                {
                    // Status codes: 0 success, 1 timeout, 2 unknown command, 3 illegal checksum, 4
                    // illegal data. Any other value gives a generic status error.
                    switch (_giStatus.GroupValue)
                    {
                        case 0:
                            int dd = 0;
                            string temp = String.Empty;
                            // Appends the low eight bits of each group, least significant bit
                            // first, and drops higher bits. For example, a value of 300 keeps 44
                            // and yields "00110100"; five yields "10100000". Channel n therefore
                            // appears at string position n-1 if each bit stands for one channel in
                            // order.
                            for (int i = 1; i <= 12; i++)
                            {
                                dd = (int)GroupMem[i].GroupValue;
                                for (int j = 1; j <= 8; j++)
                                {
                                    temp = temp + dd % 2;
                                    dd = dd / 2;
                                }
                            }
                            return temp;
                        case 1:
                            return ("Error : Timeout");
                        case 2:
                            return ("Error : unknown command");
                        case 3:
                            return ("Error : illegal checksum");
                        case 4:
                            return ("Error : illegal data");
                        default:
                            return ("Error : status err");
                    }
                }
                else
                    return ("Error : Get Available Memory Channels Overtime");
            }
            catch
            {
                // Any exception, including a failed cast or lookup of a GroupMem signal or a null
                // command signal, ends here.
                return ("Exception : In Getting used memory channels, Check DeviceNet communication.");
            }
        }

        /// <summary>
        /// Reads the power source's software versions, which it keeps on three version inputs, so
        /// no request is sent. The versions come in the order power source, Pa and interface.
        /// Returns "true" with the values as text, or an error text.
        /// </summary>
        public string GetSoftwareVersions(out string[] versions)
        {
            // Allocated before the try, so the caller always gets a three-element array. Entries
            // that were not read before an exception stay null.
            versions = new string[3];
            try
            {
                versions[0] = ((GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "PSVersion")).GroupValue.ToString();
                versions[1] = ((GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "PaVersion")).GroupValue.ToString();
                versions[2] = ((GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "InVersion")).GroupValue.ToString();
                return ("true");
            }
            catch
            {
                return ("Exception : In Getting software versions, Check DeviceNet communication.");
            }
        }

        /// <summary>
        /// Looks up the nine handshake signals by name. On the first failure it returns false, with
        /// the fields looked up so far set and the rest still null.
        /// </summary>
        private bool MapComSignals()
        {
            try
            {
                _goCommand = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "Command");
                _goFrameID = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "FrameID");
                _goChecksum = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "Checksum");
                _giAck = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "Ack");
                _giFrameID = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "FrameID");
                _giChecksum = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "Checksum");
                _goMemoryChannelNumber = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "MemoryChannelNumber");
                _giMemoryChannelNumber = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "MemoryChannelNumber");
                _giStatus = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "Status");
                return (true);
            }
            catch
            {
                return (false);
            }
        }

        /// <summary>
        /// Maps the digital and group parameter inputs that GetMemoryChannel reads. Lookups are
        /// repeated on every call, and the previous signal objects are replaced without being
        /// disposed here.
        /// </summary>
        private bool MapInputSignals()
        {
            try
            {
                _diCreepStartOn = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.DigitalSignal)_controller.IOSystem.GetSignal("diRpc" + _strRobotIndex + "CreepStartOn");
                _diHotStartOn = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.DigitalSignal)_controller.IOSystem.GetSignal("diRpc" + _strRobotIndex + "HotStartOn");
                _diCraterFillOn = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.DigitalSignal)_controller.IOSystem.GetSignal("diRpc" + _strRobotIndex + "CraterFillOn");
                _diPenetrationOn = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.DigitalSignal)_controller.IOSystem.GetSignal("diRpc" + _strRobotIndex + "PenetrationOn");
                _giUserSetWFSpeed = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "UserSetWFSpeed");
                _giUserSetVoltage = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "UserSetVoltage");
                _giProgramNumber = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "ProgramNumber");
                _giUserCreepStartLevel = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "UserCreepStartLevel");
                _giCraterStepLevel = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "CraterStepLevel");
                _giCraterLevel = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "CraterLevel");
                _giCraterTime = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "CraterTime");
                _giWeldingProcess = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "WeldingProcess");
                _giFineTuning = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "FineTuning");
                _giDynamic = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "Dynamic");
                _giStartPower = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "StartPower");
                _giPostCurrentTime = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "PostCurrentTime");
                _giPenetrationLevel = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "PenetrationLevel");
                _giCurrentTolerance = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "CurrentTolerance");
                _giVoltageTolerance = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "VoltageTolerance");
                _giCurrentToleranceTime = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "CurrentToleranceTime");
                _giWFSpeedToleranceTime = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("giRpc" + _strRobotIndex + "WFSpeedToleranceTime");
                return (true);

            }
            catch
            {
                return (false);
            }
        }

        /// <summary>
        /// Maps the parameter outputs that NewMemoryChannel and SaveMemoryChannel write, by the
        /// same rules as MapInputSignals. Any failure returns false, with the remaining fields
        /// unchanged.
        /// </summary>
        private bool MapOuputSignals()
        {
            try
            {
                _doCreepStartOn = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.DigitalSignal)_controller.IOSystem.GetSignal("doRpc" + _strRobotIndex + "CreepStartOn");
                _doHotStartOn = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.DigitalSignal)_controller.IOSystem.GetSignal("doRpc" + _strRobotIndex + "HotStartOn");
                _doCraterFillOn = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.DigitalSignal)_controller.IOSystem.GetSignal("doRpc" + _strRobotIndex + "CraterFillOn");
                _doPenetrationOn = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.DigitalSignal)_controller.IOSystem.GetSignal("doRpc" + _strRobotIndex + "PenetrationOn");
                _goUserSetWFSpeed = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "UserSetWFSpeed");
                _goUserSetVoltage = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "UserSetVoltage");
                _goProgramNumber = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "ProgramNumber");
                _goUserCreepStartLevel = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "UserCreepStartLevel");
                _goCraterStepLevel = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "CraterStepLevel");
                _goCraterLevel = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "CraterLevel");
                _goCraterTime = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "CraterTime");
                _goWeldingProcess = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "WeldingProcess");
                _goFineTuning = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "FineTuning");
                _goDynamic = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "Dynamic");
                _goStartPower = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "StartPower");
                _goPostCurrentTime = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "PostCurrentTime");
                _goPenetrationLevel = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "PenetrationLevel");
                _goCurrentTolerance = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "CurrentTolerance");
                _goVoltageTolerance = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "VoltageTolerance");
                _goCurrentToleranceTime = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "CurrentToleranceTime");
                _goWFSpeedToleranceTime = (DRAVEVIO.Robotics.Controllers.IOSystemDomain.GroupSignal)_controller.IOSystem.GetSignal("goRpc" + _strRobotIndex + "WFSpeedToleranceTime");
                return (true);
            }
            catch
            { return (false); }
        }
        /// <summary>
        /// Reads a raw byte as signed by treating values above 100 as negative. For example, 255
        /// gives -1, 156 gives -100 and 101 gives -155, while 0 to 100 pass through unchanged.
        /// </summary>
        private float Parse2Sign(float aValue)
        {
            if (aValue > 100)
            {
                return aValue - 256;
            }
            return aValue;
        }
        /// <summary>
        /// The inverse of Parse2Sign for writes, turning a negative value into its byte form. For
        /// example, -1 gives 255 and -100 gives 156; values of zero or more pass through.
        /// </summary>
        private float Parse2Usign(float aValue)
        {
            if (aValue < 0)
                return 256 + aValue;
            return aValue;
        }

        /// <summary>
        /// Sends command 1 with the channel number. On an echoed reply with status 0, it copies the
        /// mapped inputs into a new table, stores it in _hashMemoryChannel and returns "true".
        /// </summary>
        public string GetMemoryChannel(byte aJobNumber)
        {
            try
            {
                // Maps the parameter inputs on each call, before the request is sent, so the reply
                // is read from fresh signal objects.
                if (MapInputSignals())
                {
                    int iTimeOut = 0;
                    _oCommand = 1;
                    bool bResend = true;
                    while (bResend)
                    {
                        bResend = false;
                        if (_oFrameID == 250)
                            _oFrameID = 0;
                        _oFrameID++;
                        GlobelFrameID = _oFrameID;
                        // The checksum is command + frame + channel. For example, command 1, frame
                        // 5 and channel 3 give 9.
                        _oChecksum = (System.UInt16)(_oCommand + _oFrameID + aJobNumber);

                        _goCommand.GroupValue = (UInt32)(_oCommand);
                        _goChecksum.GroupValue = (UInt32)_oChecksum;
                        _goMemoryChannelNumber.GroupValue = (UInt32)aJobNumber;
                        _goFrameID.GroupValue = (UInt32)_oFrameID;

                        // One resend when the counter reaches 200 (about 2 s), then failure after
                        // 400 (about 4 s), counted across both sends.
                        while ((_giAck.GroupValue != _goCommand.GroupValue)
                                || (_goFrameID.GroupValue != _giFrameID.GroupValue))
                        {
                            System.Threading.Thread.Sleep(10);
                            iTimeOut += 1;
                            if (iTimeOut > 400)
                            {
                                return ("Error: Get Memory Channel Overtime");
                            }
                            if (iTimeOut == 200)
                            {
                                bResend = true;
                                break;
                            }
                        }
                    }


                    // Once the command and frame are echoed, the inputs are taken as the
                    // channel's data, unless the status reports an error.
                    if ((_giAck.GroupValue == _goCommand.GroupValue)
                        && (_goFrameID.GroupValue == _giFrameID.GroupValue))
                    {
                        // Any nonzero status returns an error text with the raw code, and
                        // _hashMemoryChannel keeps its old contents.
                        if (_giStatus.GroupValue != 0)
                            return ("Error : status err " + _giStatus.GroupValue);

                        // Built in a local table first so that an exception while reading leaves
                        // _hashMemoryChannel untouched.
                        Hashtable hashtemp = new Hashtable();

                        hashtemp.Add("CreepStartOn", _diCreepStartOn.Value);

                        hashtemp.Add("HotStartOn", _diHotStartOn.Value);

                        hashtemp.Add("CraterFillOn", _diCraterFillOn.Value);

                        hashtemp.Add("PenetrationOn", _diPenetrationOn.Value);

                        // Values in tenths are divided by 10 here, as are UserSetVoltage,
                        // CraterTime, VoltageTolerance, CurrentToleranceTime and
                        // WFSpeedToleranceTime. For example, a raw 123 is stored as 12.3.
                        // SaveMemoryChannel multiplies the same keys by 10 on the way back.
                        hashtemp.Add("UserSetWFSpeed", (float)(_giUserSetWFSpeed.GroupValue) / 10);

                        hashtemp.Add("UserSetVoltage", (float)_giUserSetVoltage.GroupValue / 10);

                        // Integer parameters are stored as the raw group value.
                        hashtemp.Add("ProgramNumber", _giProgramNumber.GroupValue);

                        hashtemp.Add("UserCreepStartLevel", _giUserCreepStartLevel.GroupValue);

                        hashtemp.Add("CraterStepLevel", _giCraterStepLevel.GroupValue);

                        hashtemp.Add("CraterLevel", _giCraterLevel.GroupValue);

                        hashtemp.Add("CraterTime", ((float)_giCraterTime.GroupValue) / 10);

                        hashtemp.Add("WeldingProcess", _giWeldingProcess.GroupValue);

                        // The five signed parameters go through Parse2Sign. For example, a raw 254
                        // is stored as -2, and SaveMemoryChannel's Parse2Usign turns -2 back into
                        // 254.
                        hashtemp.Add("FineTuning", Parse2Sign((float)_giFineTuning.GroupValue));

                        hashtemp.Add("Dynamic", Parse2Sign((float)_giDynamic.GroupValue));

                        hashtemp.Add("StartPower", Parse2Sign((float)_giStartPower.GroupValue));
                        
                        hashtemp.Add("PostCurrentTime", Parse2Sign((float)_giPostCurrentTime.GroupValue));
                        
                        hashtemp.Add("PenetrationLevel", Parse2Sign((float)_giPenetrationLevel.GroupValue));

                        hashtemp.Add("CurrentTolerance", _giCurrentTolerance.GroupValue);

                        hashtemp.Add("VoltageTolerance", (float)_giVoltageTolerance.GroupValue / 10);

                        hashtemp.Add("CurrentToleranceTime", (float)_giCurrentToleranceTime.GroupValue / 10);

                        hashtemp.Add("WFSpeedToleranceTime", (float)_giWFSpeedToleranceTime.GroupValue / 10);

                        // The table uses the key names that SaveMemoryChannel reads, so a read
                        // table can be edited and passed back to save.
                        _hashMemoryChannel = hashtemp;

                        return ("true");
                    }

                    else
                        return ("Error : Get Memory Channel Overtime");
                }

                else
                    return ("Error : Cannot map input signals");
            }
            catch
            {
                return ("Exception : In Getting memory channel, check DeviceNet communication");
            }
        }

        /// <summary>
        /// Writes a fixed set of default parameter values to the outputs and then sends command 2
        /// for the given channel number. That is the same command code that SaveMemoryChannel uses.
        /// </summary>
        public string NewMemoryChannel(byte aNewJobNumber)
        {
            try
            {
                if (MapOuputSignals())
                {
                    // All four switches are off, so they add nothing to the checksum below.
                    _doCreepStartOn.Value = 0;
                    _doHotStartOn.Value = 0;
                    _doCraterFillOn.Value = 0;
                    _doPenetrationOn.Value = 0;

                    // Raw values, not scaled ones. As read back by GetMemoryChannel, 50 means 5.0,
                    // 150 means 15.0 and 20 means 2.0 for the tenths-based keys.
                    _goUserSetWFSpeed.GroupValue = (UInt32)50;
                    _goUserSetVoltage.GroupValue = (UInt32)150;
                    _goProgramNumber.GroupValue = (UInt32)103;
                    _goUserCreepStartLevel.GroupValue = (UInt32)50;
                    _goCraterStepLevel.GroupValue = (UInt32)90;
                    _goCraterLevel.GroupValue = (UInt32)30;
                    _goCraterTime.GroupValue = (UInt32)20;
                    _goWeldingProcess.GroupValue = (UInt32)2;

                    // The signed parameters default to 0, which reads back as 0 through
                    // Parse2Sign.
                    _goFineTuning.GroupValue = (UInt32)0;
                    _goDynamic.GroupValue = (UInt32)0;
                    _goStartPower.GroupValue = (UInt32)0;
                    _goPostCurrentTime.GroupValue = (UInt32)0;
                    _goPenetrationLevel.GroupValue = (UInt32)0;

                    _goCurrentTolerance.GroupValue = (UInt32)50;
                    _goVoltageTolerance.GroupValue = (UInt32)50;
                    _goCurrentToleranceTime.GroupValue = (UInt32)10;
                    _goWFSpeedToleranceTime.GroupValue = (UInt32)10;

                    int iTimeOut = 0;
                    _oCommand = 2;
                    bool bResend = true;
                    while (bResend)
                    {
                        bResend = false;
                        if (_oFrameID == 250)
                            _oFrameID = 0;
                        _oFrameID++;
                        GlobelFrameID = _oFrameID;
                        // The constants are the values written above, and they add up to 615. For
                        // example, command 2, frame 1 and channel 4 give 622. Changing any default
                        // means changing this sum to match.
                        _oChecksum =
                            (System.UInt16)(_oCommand + _oFrameID + aNewJobNumber
                            + 50 + 150 + 103 + 50 + 90 + 30 + 20 + 2 + 0 + 0 + 0 + 0 + 50 + 50 + 10 + 10);

                        _goCommand.GroupValue = (UInt32)(_oCommand);
                        _goChecksum.GroupValue = (UInt32)_oChecksum;
                        _goMemoryChannelNumber.GroupValue = (UInt32)aNewJobNumber;
                        _goFrameID.GroupValue = (UInt32)_oFrameID;

                        while ((_giAck.GroupValue != _goCommand.GroupValue)
                            || (_goFrameID.GroupValue != _giFrameID.GroupValue))
                        {
                            System.Threading.Thread.Sleep(10);
                            iTimeOut += 1;
                            // One resend at 100 polls (about 1 s), then failure after 300 (about 3
                            // s).
                            if (iTimeOut > 300)
                            {
                                return ("Error : New Memory Channel Overtime");
                            }
                            if (iTimeOut == 100)
                            {
                                bResend = true;
                                break;
                            }
                        }
                    }
                    // Uses the same status mapping as the other requests; only status 0 returns
                    // "true".
                    if ((_giAck.GroupValue == _goCommand.GroupValue)
                        && (_goFrameID.GroupValue == _giFrameID.GroupValue))
                    {
                        switch (_giStatus.GroupValue)
                        {
                            case 0:
                                return ("true");
                            case 1:
                                return ("Error : Timeout");
                            case 2:
                                return ("Error : unknown command");
                            case 3:
                                return ("Error : illegal checksum");
                            case 4:
                                return ("Error : illegal data");
                            default:
                                return ("Error : status err");
                        }
                    }
                    else
                        return ("Error : No reply while new a job");
                }
                else
                    return ("Error : cannot map output signals");
            }
            catch (Exception ex)
            {
                return ("Exception : Occurs in NewMemoryChannel" + ex.ToString());
            }
        }

        /// <summary>
        /// Writes a channel table, shaped like the one GetMemoryChannel produces, to the outputs
        /// and sends command 2. Every key read below must be present; a missing key or a value that
        /// cannot be parsed throws and returns "Exception : Illegal input data!".
        /// </summary>
        public string SaveMemoryChannel(byte _aJobNumber, Hashtable _ahashMemoryChannel)
        {
            try
            {
                if (MapOuputSignals())
                {
                    // Switch values are parsed as floats, so entries such as 0 or 1 are expected.
                    _doCreepStartOn.Value = float.Parse(_ahashMemoryChannel["CreepStartOn"].ToString());
                    _doHotStartOn.Value = float.Parse(_ahashMemoryChannel["HotStartOn"].ToString());
                    _doCraterFillOn.Value = float.Parse(_ahashMemoryChannel["CraterFillOn"].ToString());
                    _doPenetrationOn.Value = float.Parse(_ahashMemoryChannel["PenetrationOn"].ToString());

                    // Tenths-based keys are multiplied by 10 and truncated to an integer. For
                    // example, 12.3 becomes 123.
                    _goUserSetWFSpeed.GroupValue = (UInt32)(float.Parse(_ahashMemoryChannel["UserSetWFSpeed"].ToString()) * 10);
                    _goUserSetVoltage.GroupValue = (UInt32)(float.Parse(_ahashMemoryChannel["UserSetVoltage"].ToString()) * 10);
                    _goProgramNumber.GroupValue = UInt32.Parse(_ahashMemoryChannel["ProgramNumber"].ToString());
                    _goUserCreepStartLevel.GroupValue = UInt32.Parse(_ahashMemoryChannel["UserCreepStartLevel"].ToString());
                    _goCraterStepLevel.GroupValue = UInt32.Parse(_ahashMemoryChannel["CraterStepLevel"].ToString());
                    _goCraterLevel.GroupValue = UInt32.Parse(_ahashMemoryChannel["CraterLevel"].ToString());
                    _goCraterTime.GroupValue = (UInt32)(float.Parse(_ahashMemoryChannel["CraterTime"].ToString()) * 10);
                    _goWeldingProcess.GroupValue = UInt32.Parse(_ahashMemoryChannel["WeldingProcess"].ToString());

                    // Signed keys are stored in byte form. For example, -3 becomes 253.
                    _goFineTuning.GroupValue = (UInt32)Parse2Usign(float.Parse(_ahashMemoryChannel["FineTuning"].ToString()));
                    _goDynamic.GroupValue = (UInt32)Parse2Usign(float.Parse(_ahashMemoryChannel["Dynamic"].ToString()));
                    _goStartPower.GroupValue = (UInt32)Parse2Usign((float)(Convert.ToDouble(_ahashMemoryChannel["StartPower"].ToString())));
                    _goPostCurrentTime.GroupValue = (UInt32)Parse2Usign(float.Parse(_ahashMemoryChannel["PostCurrentTime"].ToString()));
                    _goPenetrationLevel.GroupValue = (UInt32)Parse2Usign(float.Parse(_ahashMemoryChannel["PenetrationLevel"].ToString()));

                    // Integer keys must parse as non-negative whole numbers, so a decimal or a
                    // negative value throws.
                    _goCurrentTolerance.GroupValue = UInt32.Parse(_ahashMemoryChannel["CurrentTolerance"].ToString());
                    _goVoltageTolerance.GroupValue = (UInt32)(float.Parse(_ahashMemoryChannel["VoltageTolerance"].ToString()) * 10);
                    _goCurrentToleranceTime.GroupValue = (UInt32)(float.Parse(_ahashMemoryChannel["CurrentToleranceTime"].ToString()) * 10);
                    _goWFSpeedToleranceTime.GroupValue = (UInt32)(float.Parse(_ahashMemoryChannel["WFSpeedToleranceTime"].ToString()) * 10);

                    int iTimeOut = 0;
                    _oCommand = 2;
                    bool bResend = true;
                    while (bResend)
                    {
                        bResend = false;
                        if (_oFrameID == 250)
                            _oFrameID = 0;
                        _oFrameID++;
                        GlobelFrameID = _oFrameID;
                        // The checksum starts as command + channel + frame, and the loop below
                        // adds the data from the table itself rather than from the outputs.
                        _oChecksum = (System.UInt16)(_oCommand + _aJobNumber + _oFrameID);

                        // Adds each key by its encoding: tenths-based keys as 10 times the value,
                        // signed keys in byte form, and every other key as its plain numeric
                        // value. Switch keys are skipped here.
                        foreach (string key in _ahashMemoryChannel.Keys)
                        {
                            switch (key)
                            {
                                case "UserSetWFSpeed":
                                case "UserSetVoltage":
                                case "CraterTime":
                                case "VoltageTolerance":
                                case "CurrentToleranceTime":
                                case "WFSpeedToleranceTime":
                                    // For example, UserSetVoltage 15.0 adds 150, matching what was
                                    // written to its output.
                                    _oChecksum += (ushort)(10 * (Convert.ToDouble(_ahashMemoryChannel[key].ToString())));
                                    break;
                                case "FineTuning":
                                case "Dynamic":
                                case "StartPower":
                                case "PenetrationLevel":
                                case "PostCurrentTime":
                                    // For example, Dynamic -1 adds 255.
                                    _oChecksum += (ushort)Parse2Usign((float)(Convert.ToDouble(_ahashMemoryChannel[key].ToString())));
                                    break;
                                case "CreepStartOn":
                                case "HotStartOn":
                                case "CraterFillOn":
                                case "PenetrationOn":
                                    break;
                                default:
                                    // Non-numeric text here throws and ends in the Exception
                                    // return.
                                    _oChecksum += (ushort)(Convert.ToDouble(_ahashMemoryChannel[key].ToString()));
                                    break;
                            }
                        }
                        // Switches are added as weighted bits of 1, 2, 4 and 8, taken from the
                        // values just written. For example, CreepStartOn and CraterFillOn both on
                        // add 5.
                        _oChecksum += (ushort)(_doCreepStartOn.Value + _doHotStartOn.Value * 2
                            + _doCraterFillOn.Value * 4 + _doPenetrationOn.Value * 8);

                        _goCommand.GroupValue = (UInt32)(_oCommand);
                        _goChecksum.GroupValue = (UInt32)_oChecksum;
                        _goMemoryChannelNumber.GroupValue = (UInt32)_aJobNumber;
                        _goFrameID.GroupValue = (UInt32)_oFrameID;

                        // One resend at 150 polls (about 1.5 s), then failure after 300 (about 3
                        // s). That failure returns a text without an Error prefix.
                        while ((_giAck.GroupValue != _goCommand.GroupValue)
                            || (_goFrameID.GroupValue != _giFrameID.GroupValue))
                        {
                            System.Threading.Thread.Sleep(10);
                            iTimeOut += 1;
                            if (iTimeOut > 300)
                            {
                                return("Save Memory Channel Overtime");
                            }
                            if (iTimeOut == 150)
                            {
                                bResend = true;
                                break;
                            }
                        }
                    }

                    // Status texts here use a Status prefix in upper case rather than the Error
                    // texts that the other requests return.
                    if ((_giAck.GroupValue == _goCommand.GroupValue)
                        && (_goFrameID.GroupValue == _giFrameID.GroupValue))
                    {
                        switch (_giStatus.GroupValue)
                        {
                            case 0:
                                return("true");
                            case 1:
                                return("Status : TIMEOUT");
                            case 2:
                                return("Status : UNKNOWN COMMAND");
                            case 3:
                                return("Status : ILLEGAL CHECKSUM");
                            case 4:
                                return("Status : ILLEGAL DATA");
                            default:
                                return("Status : STATUS ERROR");
                        }
                    }
                    else
                        return("Error : No reply while saving a job");
                }
                else
                    return("Error : Cannot map output signals");
            }
            catch
            {
                return("Exception : Illegal input data!");
            }
        }

        /// <summary>
        /// Sends command 7 with the channel number. It needs only the handshake signals mapped in
        /// the constructor and returns "true" on status 0.
        /// </summary>
        public string DeleteMemoryChannel(byte aJobNumber)
        {
            try
            {
                // One resend at 100 polls (about 1 s), then failure after 300 (about 3 s), counted
                // across both sends.
                int iTimeOut = 0;
                _oCommand = 7;
                bool bResend = true;
                while (bResend)
                {
                    bResend = false;
                    if (_oFrameID == 250)
                        _oFrameID = 0;
                    _oFrameID++;
                    GlobelFrameID = _oFrameID;
                    // For example, command 7, frame 9 and channel 2 give a checksum of 18.
                    _oChecksum = (System.UInt16)(_oCommand + _oFrameID + aJobNumber);

                    _goCommand.GroupValue = (UInt32)(_oCommand);
                    _goChecksum.GroupValue = (UInt32)_oChecksum;
                    _goMemoryChannelNumber.GroupValue = (UInt32)aJobNumber;
                    _goFrameID.GroupValue = (UInt32)_oFrameID;

                    while ((_giAck.GroupValue != _goCommand.GroupValue)
                        || (_goFrameID.GroupValue != _giFrameID.GroupValue))
                    {
                        System.Threading.Thread.Sleep(10);
                        iTimeOut += 1;
                        if (iTimeOut > 300)
                        {
                            return ("Error : New Memory Channel Overtime");
                        }
                        if (iTimeOut == 100)
                        {
                            bResend = true;
                            break;
                        }
                    }
                }
                if ((_giAck.GroupValue == _goCommand.GroupValue)
                    && (_goFrameID.GroupValue == _giFrameID.GroupValue))
                {
                    // Uses the same status mapping as NewMemoryChannel. An unecho'd reply after
                    // the final check returns the deleting text instead.
                    switch (_giStatus.GroupValue)
                    {
                        case 0:
                            return ("true");
                        case 1:
                            return ("Error : Timeout");
                        case 2:
                            return ("Error : unknown command");
                        case 3:
                            return ("Error : illegal checksum");
                        case 4:
                            return ("Error : illegal data");
                        default:
                            return ("Error : status err");
                    }
                }
                else
                    return ("Error : No reply while deleting a job");
            }
            catch (Exception ex)
            {
                return ("Exception : Occurs in DeleteMemoryChannel" + ex.ToString());
            }
        }
    }
}
