// Stand-in for the RPC welding power source, a device that isn't here. Attached to the signals of
// one arc system, it answers the request/acknowledge exchange of DeviceNetManager: when
// goRpc<n>FrameID is written with a value other than 0 it checks the checksum, carries out the
// command on the jobs it holds in memory (it starts with none), and answers on giRpc<n>Status,
// giRpc<n>Ack and giRpc<n>FrameID, on the writing thread.
using System.Collections.Generic;
using DRAVEVIO.Robotics.Controllers.IOSystemDomain;

namespace StandIns
{
    internal class PowerSource
    {
        private const int Done = 0, UnknownCommand = 2, BadChecksum = 3, IllegalData = 4;

        /// <summary>The data groups of a job, then its four flags (bits 1, 2, 4 and 8).</summary>
        private static readonly string[] Groups =
        {
            "UserSetWFSpeed", "UserSetVoltage", "ProgramNumber", "UserCreepStartLevel", "CraterStepLevel",
            "CraterLevel", "CraterTime", "WeldingProcess", "FineTuning", "Dynamic", "StartPower",
            "PostCurrentTime", "PenetrationLevel", "CurrentTolerance", "VoltageTolerance",
            "CurrentToleranceTime", "WFSpeedToleranceTime"
        };
        private static readonly string[] Flags = { "CreepStartOn", "HotStartOn", "CraterFillOn", "PenetrationOn" };

        /// <summary>The twelve input groups that carry the used-channel bits after command 6.</summary>
        private static readonly string[] ChannelListGroups =
        {
            "WeldingProcess", "FineTuning", "Dynamic", "StartPower", "PostCurrentTime", "PenetrationLevel",
            "CurrentTolerance", "VoltageTolerance", "CurrentToleranceTime", "WFSpeedToleranceTime",
            "MemoryChannelList11", "MemoryChannelList12"
        };

        private readonly IOBus _bus;
        private readonly int _arc;
        private readonly Dictionary<uint, uint[]> _jobs = new Dictionary<uint, uint[]>();

        public PowerSource(IOBus bus, int arc)
        {
            _bus = bus;
            _arc = arc;
            Put("giRpc", "PSVersion", 21);
            Put("giRpc", "PaVersion", 14);
            Put("giRpc", "InVersion", 7);
            bus.Find("goRpc" + arc + "FrameID").Written += OnFrameWritten;
        }

        private uint Get(string prefix, string name)
        {
            return (uint)_bus.Find(prefix + _arc + name).Value;
        }

        private void Put(string prefix, string name, uint value)
        {
            _bus.Find(prefix + _arc + name).Write(value);
        }

        private void OnFrameWritten()
        {
            uint frame = Get("goRpc", "FrameID");
            if (frame == 0)
            {
                return;
            }
            uint command = Get("goRpc", "Command");
            Put("giRpc", "Status", (uint)Execute(command, frame, Get("goRpc", "MemoryChannelNumber")));
            Put("giRpc", "Ack", command);
            Put("giRpc", "FrameID", frame);
        }

        private int Execute(uint command, uint frame, uint channel)
        {
            ushort sum = (ushort)(command + frame + (command == 6 ? 0 : channel));
            uint[] job = null;
            if (command == 2)
            {
                job = new uint[Groups.Length + Flags.Length];
                for (int i = 0; i < job.Length; i++)
                {
                    job[i] = i < Groups.Length ? Get("goRpc", Groups[i]) : Get("doRpc", Flags[i - Groups.Length]);
                    sum += (ushort)(i < Groups.Length ? job[i] : job[i] << (i - Groups.Length));
                }
            }
            else if (command != 1 && command != 6 && command != 7)
            {
                return UnknownCommand;
            }
            if (Get("goRpc", "Checksum") != sum)
            {
                return BadChecksum;
            }
            if (command == 6)
            {
                for (int group = 0; group < ChannelListGroups.Length; group++)
                {
                    uint bits = 0;
                    for (int bit = 0; bit < 8; bit++)
                    {
                        if (_jobs.ContainsKey((uint)(group * 8 + bit))) bits |= 1u << bit;
                    }
                    Put("giRpc", ChannelListGroups[group], bits);
                }
                return Done;
            }
            if (channel > 95 || (command != 2 && !_jobs.ContainsKey(channel)))
            {
                return IllegalData;
            }
            if (command == 2)
            {
                _jobs[channel] = job;
            }
            else if (command == 7)
            {
                _jobs.Remove(channel);
            }
            else
            {
                uint[] stored = _jobs[channel];
                for (int i = 0; i < stored.Length; i++)
                {
                    if (i < Groups.Length) Put("giRpc", Groups[i], stored[i]);
                    else Put("diRpc", Flags[i - Groups.Length], stored[i]);
                }
            }
            return Done;
        }
    }
}
