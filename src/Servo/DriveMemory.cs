/*
 * Keeps a drive's contents in memory: parameter cells keyed by axis and register, a flat byte
 * array for addressed access, and per-axis alarm and mask lists. A write changes RAM only, so
 * reads show RAM and EEPROM differing until FlushEeprom copies it over. Cells and the byte space
 * each take their own lock; Driver locks the alarm dictionaries itself.
 */
using System.Collections.Generic;
using System.Linq;

namespace Bravevia.IMotion.Servo
{
    /// <summary>
    /// What a drive holds: per-axis parameter values (factory, range, RAM, EEPROM), a raw 32-bit
    /// address space, and per-axis alarm codes and alarm masks. A simulated drive is just this.
    /// </summary>
    public class DriveMemory
    {
        private class Cell
        {
            public int Factory, Min, Max, Ram, Eeprom;
        }

        private readonly Dictionary<(byte, int), Cell> cells = new Dictionary<(byte, int), Cell>();
        private readonly byte[] space;
        private readonly uint start;

        /// <param name="start">First address of the raw space.</param>
        /// <param name="end">Last address of the raw space (inclusive).</param>
        public DriveMemory(uint start, uint end)
        {
            this.start = start;
            // Both ends count, so the simulated range 0x0000 to 0xFFFF gives 65536 bytes.
            space = new byte[end - start + 1];
        }

        /// <summary>Alarm codes each axis reports.</summary>
        public Dictionary<byte, List<int>> Alarms { get; } = new Dictionary<byte, List<int>>();
        /// <summary>Alarm codes each axis ignores.</summary>
        public Dictionary<byte, List<int>> Masks { get; } = new Dictionary<byte, List<int>>();

        public void InitValue(byte axis, int address, int factory, int min, int max)
        {
            lock (cells)
            {
                // The first seed of a cell wins, so seeding the same register again keeps its
                // current RAM and EEPROM.
                if (!cells.ContainsKey((axis, address)))
                    cells[(axis, address)] = new Cell { Factory = factory, Min = min, Max = max, Ram = factory, Eeprom = factory };
            }
        }

        public bool ReadValue(byte axis, int address, out int ram, out int eeprom)
        {
            lock (cells)
            {
                var found = cells.TryGetValue((axis, address), out var c);
                ram = found ? c.Ram : 0;
                eeprom = found ? c.Eeprom : 0;
                return found;
            }
        }

        public bool WriteValue(byte axis, int address, int value)
        {
            lock (cells)
            {
                // Limits are inclusive: with Min 0 and Max 100, a write of 100 is stored and 101
                // is refused.
                if (!cells.TryGetValue((axis, address), out var c) || value < c.Min || value > c.Max) return false;
                c.Ram = value;
                return true;
            }
        }

        public bool FlushEeprom(byte axis, int address)
        {
            lock (cells)
            {
                if (!cells.TryGetValue((axis, address), out var c)) return false;
                c.Eeprom = c.Ram;
                return true;
            }
        }

        public void RestoreFactory(byte axis)
        {
            lock (cells)
            {
                // Every cell of the axis gets factory in both RAM and EEPROM; an axis without
                // cells is left as it is.
                foreach (var c in cells.Where(p => p.Key.Item1 == axis).Select(p => p.Value))
                    c.Ram = c.Eeprom = c.Factory;
            }
        }

        /// <summary>type: 0 INT16, 1 UINT16, 2 INT32, 3 UINT32 (little-endian).</summary>
        public bool ReadAddress(byte type, uint address, out int value)
        {
            value = 0;
            if (!InRange(type, address, out var offset, out var width)) return false;
            lock (space)
            {
                // Little-endian, so the loop starts at the highest byte: 0x34, 0x12 at the offset
                // read as 0x1234.
                for (int i = width - 1; i >= 0; i--) value = (value << 8) | space[offset + i];
            }
            // Only INT16 is sign-extended: 0xFFFF becomes -1, while UINT16 keeps 65535.
            if (type == 0) value = (short)value;
            return true;
        }

        public bool WriteAddress(byte type, uint address, int value)
        {
            if (!InRange(type, address, out var offset, out var width)) return false;
            lock (space)
            {
                // Lowest byte first; a 16-bit write keeps the low two bytes, so 0x12345 stores
                // 0x45, 0x23.
                for (int i = 0; i < width; i++) space[offset + i] = (byte)(value >> (8 * i));
            }
            return true;
        }

        private bool InRange(byte type, uint address, out long offset, out int width)
        {
            width = type < 2 ? 2 : 4;
            // A signed long offset turns an address below start negative instead of wrapping; in a
            // 0 to 0xFFFF space a 32-bit access at 0xFFFE fails, as 0xFFFE plus 4 exceeds 65536.
            offset = (long)address - start;
            return type <= 3 && offset >= 0 && offset + width <= space.Length;
        }
    }
}
