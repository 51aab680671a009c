using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace VALVAVEL.telvero.Common
{
    /// <summary>
    /// Holds packet bytes in _Buffer between _Head (inclusive) and _Tail (exclusive), so Size is
    /// _Tail - _Head. Starting the head partway into the buffer leaves room to prepend headers
    /// without shifting data, and either end grows in 512-byte blocks when it runs out of room.
    /// </summary>
    public class BufferedPacket
    {
        /// <summary>
        /// Growth step for both ends; a resize adds the smallest whole number of these blocks that
        /// covers the shortfall.
        /// </summary>
        private const int RESIZE_INCREMENT = 512; //512 byte blocks

        /// <summary>
        /// Only bytes from _Head up to _Tail belong to the packet; bytes outside that range may
        /// hold leftovers from earlier writes or removals.
        /// </summary>
        private byte[] _Buffer;
        /// <summary>
        /// Can drop below zero for a moment inside AddToFront, which then shifts the data right
        /// until it is non-negative again.
        /// </summary>
        private int _Head;
        private int _Tail;
        /// <summary>
        /// Reset() restores the buffer to this length; Reset(size, offset) does not change it.
        /// </summary>
        private int _InitialSize;
        /// <summary>
        /// Where head and tail start, which is how much room the front has before the first resize.
        /// The default constructor splits 1024 bytes into 512 for the front and 512 for the back.
        /// </summary>
        private int _InitialOffset;

        /// <summary>
        /// Default constructor
        /// </summary>
        public BufferedPacket() { _InitialSize = 1024; _Head = _Tail = _InitialOffset = 512; _Buffer = new byte[_InitialSize]; }

        /// <summary>
        /// Constructor that sets the buffer size, split in half between front and back like the default
        /// </summary>
        public BufferedPacket(int size) : this(size, size / 2) { }

        /// <summary>
        /// Constructor that sets some buffer size and offset
        /// </summary>
        public BufferedPacket(int size, int offset) { _InitialSize = size; _Head = _Tail = _InitialOffset = offset; _Buffer = new byte[_InitialSize]; }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public BufferedPacket(BufferedPacket packet)
        {
            // Copies the whole array, including bytes outside the head-to-tail range, so the copy
            // has the same spare room at both ends and no shared storage with the source.
            _Buffer = new byte[packet._Buffer.Length];
            Array.Copy(packet._Buffer, _Buffer, _Buffer.Length);
            _Head = packet._Head;
            _Tail = packet._Tail;
            _InitialSize = packet._InitialSize;
            _InitialOffset = packet._InitialOffset;
        }

        /// <summary>
        /// Resets the packet to the initial offset and size (the buffer array is reallocated if its length doesn't match the initial size)
        /// </summary>
        public void Reset()
        {
            // Old bytes are not cleared; only the markers move, so reads after Reset see an empty
            // packet but stale bytes are still in the array.
            _Head = _Tail = _InitialOffset;
            // Reuses the array when its length already matches, so a packet that never grew does
            // not allocate again on Reset.
            if (_Buffer.Length != _InitialSize)
                _Buffer = new byte[_InitialSize];
        }

        /// <summary>
        /// Resets the packet to size and offset specified (the buffer array is reallocated if its length doesn't match the new size)
        /// </summary>
        public void Reset(int size, int offset)
        {
            // Leaves _InitialSize and _InitialOffset as they were, so a later Reset() goes back to
            // the constructor values and not to these.
            _Head = _Tail = offset;
            if (_Buffer.Length != size)
                _Buffer = new byte[size];
        }

        #region Packet Modification

        /// <summary>
        /// The current size of the packet
        /// </summary>
        public int Size { get { return _Tail - _Head; } }

        /// <summary>
        /// The initial size of the packet
        /// </summary>
        public int InitialSize { get { return _InitialSize; } }

        /// <summary>
        /// The initial offset of the packet
        /// </summary>
        public int InitialOffset { get { return _InitialOffset; } }

        /// <summary>
        /// The total size of the buffer array (useful for debugging purposes?).
        /// </summary>
        public int BufferSize { get { return _Buffer.Length; } }

        /// <summary>
        /// Add space to the back of the packet
        /// </summary>
        public void AddToBack(int count)
        {
            // A negative count would move the tail backwards without the size check RemoveFromBack
            // makes.
            if (count < 0)
                throw new ArgumentException("count (" + count + ") must be non-negative.", "count");
            // The new bytes are not cleared, so they may hold data left over from before; callers
            // write them next, as Add does.
            _Tail += count;
            // Growth happens only when the tail passes the array end; capacity already left at the
            // back is used without copying.
            if (_Tail > _Buffer.Length)
            {
                //resize the buffer by RESIZE_INCREMENT to accomadate for the new space
                int resizeScalar = (_Tail - 1 - _Buffer.Length) / RESIZE_INCREMENT + 1;
                // Rounds the shortfall up to whole blocks. For example, a 1024-byte buffer with
                // the tail moved to 1025 is 1 byte short: (1025 - 1 - 1024) / 512 + 1 = 1 block,
                // giving a 1536-byte array.
                byte[] buf = new byte[_Buffer.Length + resizeScalar * RESIZE_INCREMENT];
                // The copy keeps each byte at the same position, so _Head and _Tail stay valid
                // without any adjustment.
                Array.Copy(_Buffer, buf, _Buffer.Length);
                _Buffer = buf;
            }

        }

        /// <summary>
        /// Remove from the back of the packet
        /// </summary>
        public void RemoveFromBack(int count)
        {
            // Negative counts are rejected so the tail can never move past the array end from
            // here.
            if (count < 0)
                throw new ArgumentException("count (" + count + ") must be non-negative.", "count");
            // The tail may come down to equal the head, giving an empty packet, but never below
            // it.
            if (_Tail - count < _Head)
                throw new ArgumentException("count must not be greater than the size of the packet.", "count");
            _Tail -= count;
        }

        /// <summary>
        /// Add space to the front of the packet
        /// </summary>
        public void AddToFront(int count)
        {
            // Negative counts are rejected; a shrink from the front goes through RemoveFromFront,
            // which checks it against the size.
            if (count < 0)
                throw new ArgumentException("count (" + count + ") must be non-negative.", "count");
            // _Head may go negative here; the block below moves the data right until it is back at
            // zero or above.
            _Head -= count;
            if (_Head < 0)
            {
                //resize the buffer by RESIZE_INCREMENT to accomadate for the new space
                int resizeScalar = (-_Head - 1) / RESIZE_INCREMENT + 1;
                byte[] buf = new byte[_Buffer.Length + resizeScalar * RESIZE_INCREMENT];
                // Old contents are placed after the new blocks, so the added room is at the front
                // of the array, which is where the head grows.
                Array.Copy(_Buffer, 0, buf, resizeScalar * RESIZE_INCREMENT, _Buffer.Length);
                // Head and tail both move by the shift so they still point at the same bytes; Size
                // does not change.
                _Head += resizeScalar * RESIZE_INCREMENT;
                _Tail += resizeScalar * RESIZE_INCREMENT;
                _Buffer = buf;
            }
        }

        /// <summary>
        /// Remove from the front of the packet
        /// </summary>
        public void RemoveFromFront(int count)
        {
            // Negative counts are rejected so the head cannot move backwards without a resize.
            if (count < 0)
                throw new ArgumentException("count (" + count + ") must be non-negative.", "count");
            // The head may move up to equal the tail, giving an empty packet, but never past it.
            if (_Head + count > _Tail)
                throw new ArgumentException("count must not be greater than the size of the packet.", "count");
            _Head += count;
        }
        #endregion

        #region Byte accessors


        /// <summary>
        /// Reads a byte from a packet.
        /// 
        /// If index >= 0, this method reads the index'th byte of this packet.
        /// If index < 0, this method reads the (tail + index)'th byte of this packet.
        /// </summary>
        public byte ReadByte(int index)
        {
            if (_Head + index >= _Tail || _Tail + index < _Head)
                throw new ArgumentException("index (" + index + ") points to data outside of the packet.", "index");
            // Negative indexes count back from the tail: -1 is the last byte.
            if (index < 0)
                return _Buffer[_Tail + index];
            return _Buffer[_Head + index];
        }

        /// <summary>
        /// Writes \val\ as a byte value to a packet
        /// 
        /// If index >= 0, this method writes \val\ to the index'th byte of this packet.
        /// If index < 0, this method writes \val\ to the (tail + index)'th byte of this packet.
        /// </summary>
        public void WriteByte(int index, byte val)
        {
            // Uses the same bounds as ReadByte.
            if (_Head + index >= _Tail || _Tail + index < _Head)
                throw new ArgumentException("index (" + index + ") points to data outside of the packet.", "index");
            if (index < 0)
                _Buffer[_Tail + index] = val;
            else
                _Buffer[_Head + index] = val;
        }

        /// <summary>
        /// Indexer that leverages ReadByte(int index) and WriteByte(int index, byte val)
        /// </summary>
        public byte this[int index]
        {
            // A negative index reads back from the tail, the same as ReadByte.
            get { return ReadByte(index); }
            set { WriteByte(index, value); }
        }

        #endregion

        #region Byte array accessors

        /// <summary>
        /// Reads a byte array from a packet.
        /// 
        /// If index >= 0, this method reads a \count\ number of bytes starting at the index'th byte of this packet.
        /// If index < 0, this method reads a \count\ number of bytes starting at the (tail + index)'th byte of this packet.
        /// </summary>
        public void ReadByteArray(int index, int count, ref byte[] destArray, int destOffset)
        {
            
            // For a negative index the whole range must end at or before the tail (index + count
            // <= 0). A count of 0 passes the check and copies nothing.
            if (_Head + index + count > _Tail || (index < 0 && (_Tail + index < _Head || index + count > 0)))
                throw new ArgumentException("index (" + index + ") and count point to data outside of the packet.", "index");
            // Does not check that destOffset + count fits; Array.Copy throws if it does not.
            if (destArray == null || destOffset > destArray.Length)
                throw new ArgumentException("destArray and destOffset are invalid.", "destArray");
            if (index >= 0)
                Array.Copy(_Buffer, _Head + index, destArray, destOffset, count);
            else
                Array.Copy(_Buffer, _Tail + index, destArray, destOffset, count);
        }

        /// <summary>
        /// Reads \count\ bytes from a packet into a new byte array.
        /// </summary>
        public byte[] ReadByteArray(int index, int count)
        {
            // count must be zero or more; a negative value makes the array allocation throw.
            byte[] ary = new byte[count];
            // Passes ref only because the other overload takes it; that overload never replaces
            // the array, so this one is the one returned.
            ReadByteArray(index, count, ref ary, 0);
            return ary;
        }

        /// <summary>
        /// Writes a byte array \val\ to a packet.
        /// 
        /// If index >= 0, this method writes \srcCount\ number of bytes starting at the index'th byte of this packet.
        /// If index < 0, this method writes \srcCount\ number of bytes starting at the (tail + index)'th byte of this packet.
        /// </summary>
        public void WriteByteArray(int index, byte[] val, int srcOffset, int srcCount)
        {
            
            // A null val or a range past the array end is rejected before the packet bounds are
            // checked.
            if (val == null || srcOffset + srcCount > val.Length)
                throw new ArgumentException("srcOffset and srcCount are invalid.", "srcOffset");
            // Writes never grow the packet; the target range must already lie between head and
            // tail, so use AddToBack or AddToFront first.
            if (_Head + index + srcCount > _Tail || (index < 0 && (_Tail + index < _Head || index + srcCount > 0)))
                throw new ArgumentException("index (" + index + ") and count point to data outside of the packet.", "index");
            if (index >= 0)
                Array.Copy(val, srcOffset, _Buffer, _Head + index, srcCount);
            else
                Array.Copy(val, srcOffset, _Buffer, _Tail + index, srcCount);
        }

        /// <summary>
        /// Smaller version of WriteByteArray() that starts the write for \val\ at 0 and ends at val.Length
        /// </summary>
        public void WriteByteArray(int index, byte[] val)
        {
            // Throws NullReferenceException for a null val, since the length is read before the
            // called method checks for null.
            WriteByteArray(index, val, 0, val.Length);
        }

        /// <summary>
        /// Adds a byte array \val\ to the back of the packet.
        /// 
        /// Similar to WriteByteArray(), but makes space for the new bytes first.
        /// </summary>
        public void Add(byte[] val)
        {
            // Space has to be made first; WriteByteArray only writes inside the current size.
            AddToBack(val.Length);
            // After the grow, Size - val.Length is the offset of the new space at the back.
            WriteByteArray(Size - val.Length, val);
        }

        #endregion

        #region Short accessors

        /// <summary>
        /// Reads a short from a packet.
        /// 
        /// If index >= 0, this method reads a short starting at the index'th byte of this packet.
        /// If index < 0, this method reads a short starting at the (tail + index)'th byte of this packet.
        /// Since a short is 2 bytes long, a negative index must not be greater than -2.
        /// </summary>
        public short ReadShort(int index, bool littleEndian)
        {
            
            // A negative index must leave room for both bytes before the tail, so -1 is rejected
            // and -2 reads the last two bytes.
            if (_Head + index + 1 >= _Tail || _Tail + index < _Head || (index > -2 && index < 0))
                throw new ArgumentException("index (" + index + ") points to data outside of the packet.", "index");
            // Adds the high byte shifted by 8 to the low byte; a high byte of 0x80 or more wraps
            // into a negative short. For example, bytes FF FE read big-endian give -2.
            short val = 0;
            if (index < 0)
                if (littleEndian)
                {
                    val += (short)(_Buffer[_Tail + index + 1] << 8);
                    val += (short)_Buffer[_Tail + index];
                }
                else
                {
                    val += (short)(_Buffer[_Tail + index] << 8);
                    val += (short)_Buffer[_Tail + index + 1];
                }
            else if (littleEndian)
            {
                val += (short)(_Buffer[_Head + index + 1] << 8);
                val += (short)_Buffer[_Head + index];
            }
            else
            {
                val += (short)(_Buffer[_Head + index] << 8);
                val += (short)_Buffer[_Head + index + 1];
            }
            return val;
        }

        /// <summary>
        /// Writes \val\ as a short value to a packet
        /// 
        /// If index >= 0, this method writes \val\ starting at the index'th byte of this packet.
        /// If index < 0, this method writes \val\ starting at the (tail + index)'th byte of this packet.
        /// Since a short is 2 bytes long, a negative index must not be greater than -2.
        /// </summary>
        public void WriteShort(int index, short val, bool littleEndian)
        {
            
            // The bounds checks match ReadShort's, so any index one method accepts the other also
            // accepts.
            if (_Head + index + 1 >= _Tail || _Tail + index < _Head || (index > -2 && index < 0))
                throw new ArgumentException("index (" + index + ") points to data outside of the packet.", "index");
            if (index < 0)
                if (littleEndian)
                {
                    // Casting to byte keeps the low 8 bits, so the shifted value gives the high
                    // byte and the plain cast gives the low byte.
                    _Buffer[_Tail + index + 1] = (byte)(val >> 8);
                    _Buffer[_Tail + index] = (byte)(val);
                }
                else
                {
                    _Buffer[_Tail + index] = (byte)(val >> 8);
                    _Buffer[_Tail + index + 1] = (byte)(val);
                }
            else if (littleEndian)
            {
                _Buffer[_Head + index + 1] = (byte)(val >> 8);
                _Buffer[_Head + index] = (byte)(val);
            }
            else
            {
                _Buffer[_Head + index] = (byte)(val >> 8);
                _Buffer[_Head + index + 1] = (byte)(val);
            }
        }

        /// <summary>
        /// Big-endian version of ReadShort()
        /// </summary>
        public short ReadShort(int index)
        {
            return ReadShort(index, false);
        }

        /// <summary>
        /// Method that leverages ReadShort() but with an unsigned short return
        /// </summary>
        public ushort ReadUshort(int index, bool littleEndian)
        {
            // Reinterprets the same 16 bits, so -2 becomes 65534.
            return (ushort)ReadShort(index, littleEndian);
        }

        /// <summary>
        /// Big-endian version of ReadUshort()
        /// </summary>
        public ushort ReadUshort(int index)
        {
            return (ushort)ReadShort(index);
        }

        /// <summary>
        /// Method that leverages WriteShort()
        /// </summary>
        public void WriteShort(int index, short val)
        {
            WriteShort(index, val, false);
        }

        /// <summary>
        /// Method that leverages WriteShort()
        /// </summary>
        public void WriteUshort(int index, ushort val, bool littleEndian)
        {
            // Reinterprets the same 16 bits with no range check; for example, 65535 is written as
            // the short -1.
            WriteShort(index, (short)val, littleEndian);
        }

        /// <summary>
        /// Big-endian version of WriteUshort()
        /// </summary>
        public void WriteUshort(int index, ushort val)
        {
            WriteShort(index, (short)val, false);
        }

        #endregion

        #region Integer accessors
        /// <summary>
        /// Reads an integer from a packet.
        /// 
        /// If index >= 0, this method reads an integer starting at the index'th byte of this packet.
        /// If index < 0, this method reads an integer starting at the (tail + index)'th byte of this packet.
        /// Since an integer is 4 bytes long, a negative index must not be greater than -4.
        /// </summary>
        public int ReadInt(int index, bool littleEndian)
        {
            // A negative index must leave room for all four bytes, so -1 to -3 are rejected and -4
            // reads the last four bytes.
            if (_Head + index + 3 >= _Tail || _Tail + index < _Head || (index > -4 && index < 0))
                throw new ArgumentException("index (" + index + ") points to data outside of the packet.", "index");
            // Adding the shifted bytes cannot carry between bytes, because each one fills its own
            // 8 bits. A top byte of 0x80 or more makes the result negative, matching the
            // two's-complement layout.
            int val = 0;
            if (index < 0)
                if (littleEndian)
                {
                    val += _Buffer[_Tail + index + 3] << 24;
                    val += _Buffer[_Tail + index + 2] << 16;
                    val += _Buffer[_Tail + index + 1] << 8;
                    val += _Buffer[_Tail + index];
                }
                else
                {
                    val += _Buffer[_Tail + index] << 24;
                    val += _Buffer[_Tail + index + 1] << 16;
                    val += _Buffer[_Tail + index + 2] << 8;
                    val += _Buffer[_Tail + index + 3];
                }
            else if (littleEndian)
            {
                val += _Buffer[_Head + index + 3] << 24;
                val += _Buffer[_Head + index + 2] << 16;
                val += _Buffer[_Head + index + 1] << 8;
                val += _Buffer[_Head + index];
            }
            else
            {
                val += _Buffer[_Head + index] << 24;
                val += _Buffer[_Head + index + 1] << 16;
                val += _Buffer[_Head + index + 2] << 8;
                val += _Buffer[_Head + index + 3];
            }
            return val;
        }

        /// <summary>
        /// Writes \val\ as an integer value to a packet
        /// 
        /// If index >= 0, this method writes \val\ starting at the index'th byte of this packet.
        /// If index < 0, this method writes \val\ starting at the (tail + index)'th byte of this packet.
        /// Since an integer is 4 bytes long, a negative index must not be greater than -4.
        /// </summary>
        public void WriteInt(int index, int val, bool littleEndian)
        {
            // The bounds checks match ReadInt's, so any index one method accepts the other also
            // accepts.
            if (_Head + index + 3 >= _Tail || _Tail + index < _Head || (index > -4 && index < 0))
                throw new ArgumentException("index (" + index + ") points to data outside of the packet.", "index");
            if (index < 0)
                if (littleEndian)
                {
                    _Buffer[_Tail + index + 3] = (byte)(val >> 24);
                    _Buffer[_Tail + index + 2] = (byte)(val >> 16);
                    _Buffer[_Tail + index + 1] = (byte)(val >> 8);
                    _Buffer[_Tail + index] = (byte)(val);
                }
                else
                {
                    _Buffer[_Tail + index] = (byte)(val >> 24);
                    _Buffer[_Tail + index + 1] = (byte)(val >> 16);
                    _Buffer[_Tail + index + 2] = (byte)(val >> 8);
                    _Buffer[_Tail + index + 3] = (byte)(val);
                }
            else if (littleEndian)
            {
                _Buffer[_Head + index + 3] = (byte)(val >> 24);
                _Buffer[_Head + index + 2] = (byte)(val >> 16);
                _Buffer[_Head + index + 1] = (byte)(val >> 8);
                _Buffer[_Head + index] = (byte)(val);
            }
            else
            {
                _Buffer[_Head + index] = (byte)(val >> 24);
                _Buffer[_Head + index + 1] = (byte)(val >> 16);
                _Buffer[_Head + index + 2] = (byte)(val >> 8);
                _Buffer[_Head + index + 3] = (byte)(val);
            }
        }

        /// <summary>
        /// Big-endian version of ReadInt()
        /// </summary>
        public int ReadInt(int index)
        {
            return ReadInt(index, false);
        }

        /// <summary>
        /// Method that leverages ReadInt() but with an unsigned integer return
        /// </summary>
        public uint ReadUint(int index, bool littleEndian)
        {
            // Reinterprets the same 32 bits, so -1 becomes 4294967295.
            return (uint)ReadInt(index, littleEndian);
        }

        /// <summary>
        /// Big-endian version of ReadUint()
        /// </summary>
        public uint ReadUint(int index)
        {
            return (uint)ReadInt(index, false);
        }

        /// <summary>
        /// Method that leverages WriteInt() 
        /// </summary>
        public void WriteInt(int index, int val)
        {
            WriteInt(index, val, false);
        }

        /// <summary>
        /// Adds an int \val\ to the back of the packet.
        /// 
        /// Similar to WriteInt(), but checks the packet size and makes space for the new int.
        /// </summary>
        public void Add(int val)
        {
            // Always big-endian, because it goes through the WriteInt overload that has no
            // byte-order argument.
            AddToBack(4);
            WriteInt(Size - 4, val);
        }

        /// <summary>
        /// Method that leverages WriteInt()
        /// </summary>
        public void WriteUint(int index, uint val, bool littleEndian)
        {
            WriteInt(index, (int)val, littleEndian);
        }

        /// <summary>
        /// Big-endian version of WriteUint()
        /// </summary>
        public void WriteUint(int index, uint val)
        {
            WriteInt(index, (int)val, false);
        }

        /// <summary>
        /// Adds an unsigned int \val\ to the back of the packet.
        /// 
        /// Similar to WriteUint(), but checks the packet size and makes space for the new unsigned int.
        /// </summary>
        public void Add(uint val)
        {
            // Always big-endian, the same as Add(int).
            AddToBack(4);
            WriteUint(Size - 4, val);
        }

        #endregion

        #region Long accessors

        /// <summary>
        /// Reads a long from a packet.
        /// 
        /// If index >= 0, this method reads a long starting at the index'th byte of this packet.
        /// If index < 0, this method reads a long starting at the (tail + index)'th byte of this packet.
        /// Since a long is 8 bytes long, a negative index must not be greater than -8.
        /// </summary>
        public long ReadLong(int index, bool littleEndian)
        {
            // A negative index must leave room for all eight bytes, so -1 to -7 are rejected and
            // -8 reads the last eight bytes.
            if (_Head + index + 7 >= _Tail || _Tail + index < _Head || (index > -8 && index < 0))
                throw new ArgumentException("index (" + index + ") points to data outside of the packet.", "index");
            long val = 0;
            if (index < 0)
                if (littleEndian)
                {
                    // Each byte is cast to long before the shift; a shift on int uses only the low
                    // 5 bits of the count, so shifts of 32 or more would land on the wrong bits.
                    val += (long)_Buffer[_Tail + index + 7] << 56;
                    val += (long)_Buffer[_Tail + index + 6] << 48;
                    val += (long)_Buffer[_Tail + index + 5] << 40;
                    val += (long)_Buffer[_Tail + index + 4] << 32;
                    val += (long)_Buffer[_Tail + index + 3] << 24;
                    val += (long)_Buffer[_Tail + index + 2] << 16;
                    val += (long)_Buffer[_Tail + index + 1] << 8;
                    val += _Buffer[_Tail + index];
                }
                else
                {
                    val += (long)_Buffer[_Tail + index] << 56;
                    val += (long)_Buffer[_Tail + index + 1] << 48;
                    val += (long)_Buffer[_Tail + index + 2] << 40;
                    val += (long)_Buffer[_Tail + index + 3] << 32;
                    val += (long)_Buffer[_Tail + index + 4] << 24;
                    val += (long)_Buffer[_Tail + index + 5] << 16;
                    val += (long)_Buffer[_Tail + index + 6] << 8;
                    val += _Buffer[_Tail + index + 7];
                }
            else if (littleEndian)
            {
                val += (long)_Buffer[_Head + index + 7] << 56;
                val += (long)_Buffer[_Head + index + 6] << 48;
                val += (long)_Buffer[_Head + index + 5] << 40;
                val += (long)_Buffer[_Head + index + 4] << 32;
                val += (long)_Buffer[_Head + index + 3] << 24;
                val += (long)_Buffer[_Head + index + 2] << 16;
                val += (long)_Buffer[_Head + index + 1] << 8;
                val += _Buffer[_Head + index];
            }
            else
            {
                val += (long)_Buffer[_Head + index] << 56;
                val += (long)_Buffer[_Head + index + 1] << 48;
                val += (long)_Buffer[_Head + index + 2] << 40;
                val += (long)_Buffer[_Head + index + 3] << 32;
                val += (long)_Buffer[_Head + index + 4] << 24;
                val += (long)_Buffer[_Head + index + 5] << 16;
                val += (long)_Buffer[_Head + index + 6] << 8;
                val += _Buffer[_Head + index + 7];
            }
            return val;
        }

        /// <summary>
        /// Writes \val\ as an long value to a packet
        /// 
        /// If index >= 0, this method writes \val\ starting at the index'th byte of this packet.
        /// If index < 0, this method writes \val\ starting at the (tail + index)'th byte of this packet.
        /// Since a long is 8 bytes long, a negative index must not be greater than -8.
        /// </summary>
        public void WriteLong(int index, long val, bool littleEndian)
        {
            // The bounds checks match ReadLong's, so any index one method accepts the other also
            // accepts.
            if (_Head + index + 7 >= _Tail || _Tail + index < _Head || (index > -8 && index < 0))
                throw new ArgumentException("index (" + index + ") points to data outside of the packet.", "index");
            if (index < 0)
                if (littleEndian)
                {
                    _Buffer[_Tail + index + 7] = (byte)(val >> 56);
                    _Buffer[_Tail + index + 6] = (byte)(val >> 48);
                    _Buffer[_Tail + index + 5] = (byte)(val >> 40);
                    _Buffer[_Tail + index + 4] = (byte)(val >> 32);
                    _Buffer[_Tail + index + 3] = (byte)(val >> 24);
                    _Buffer[_Tail + index + 2] = (byte)(val >> 16);
                    _Buffer[_Tail + index + 1] = (byte)(val >> 8);
                    _Buffer[_Tail + index] = (byte)(val);
                }
                else
                {
                    _Buffer[_Tail + index] = (byte)(val >> 56);
                    _Buffer[_Tail + index + 1] = (byte)(val >> 48);
                    _Buffer[_Tail + index + 2] = (byte)(val >> 40);
                    _Buffer[_Tail + index + 3] = (byte)(val >> 32);
                    _Buffer[_Tail + index + 4] = (byte)(val >> 24);
                    _Buffer[_Tail + index + 5] = (byte)(val >> 16);
                    _Buffer[_Tail + index + 6] = (byte)(val >> 8);
                    _Buffer[_Tail + index + 7] = (byte)(val);
                }
            else if (littleEndian)
            {
                _Buffer[_Head + index + 7] = (byte)(val >> 56);
                _Buffer[_Head + index + 6] = (byte)(val >> 48);
                _Buffer[_Head + index + 5] = (byte)(val >> 40);
                _Buffer[_Head + index + 4] = (byte)(val >> 32);
                _Buffer[_Head + index + 3] = (byte)(val >> 24);
                _Buffer[_Head + index + 2] = (byte)(val >> 16);
                _Buffer[_Head + index + 1] = (byte)(val >> 8);
                _Buffer[_Head + index] = (byte)(val);
            }
            else
            {
                _Buffer[_Head + index] = (byte)(val >> 56);
                _Buffer[_Head + index + 1] = (byte)(val >> 48);
                _Buffer[_Head + index + 2] = (byte)(val >> 40);
                _Buffer[_Head + index + 3] = (byte)(val >> 32);
                _Buffer[_Head + index + 4] = (byte)(val >> 24);
                _Buffer[_Head + index + 5] = (byte)(val >> 16);
                _Buffer[_Head + index + 6] = (byte)(val >> 8);
                _Buffer[_Head + index + 7] = (byte)(val);
            }
        }

        /// <summary>
        /// Big-endian version of ReadLong()
        /// </summary>
        public long ReadLong(int index)
        {
            return ReadLong(index, false);
        }

        /// <summary>
        /// Method that leverages ReadLong() but with an unsigned long return
        /// </summary>
        public ulong ReadUlong(int index, bool littleEndian)
        {
            return (ulong)ReadLong(index, littleEndian);
        }

        /// <summary>
        /// Big-endian version of ReadUlong()
        /// </summary>
        public ulong ReadUlong(int index)
        {
            return (ulong)ReadLong(index, false);
        }

        /// <summary>
        /// Big-endian version of WriteLong()
        /// </summary>
        public void WriteLong(int index, long val)
        {
            WriteLong(index, val, false);
        }

        /// <summary>
        /// Method that leverages WriteLong()
        /// </summary>
        public void WriteUlong(int index, ulong val, bool littleEndian)
        {
            WriteLong(index, (long)val, littleEndian);
        }

        /// <summary>
        /// Big-endian version of WriteUlong()
        /// </summary>
        public void WriteUlong(int index, ulong val)
        {
            WriteLong(index, (long)val, false);
        }

        #endregion

        #region String accessors
        /// <summary>
        /// Reads a null-terminated ASCII string of at most \count\ bytes from a packet
        /// </summary>
        public string ReadString(int index, int count)
        {
            // Stops at the first zero byte or after count bytes, whichever comes first, so a
            // string that fills the whole field needs no terminator.
            if (_Head + index + count > _Tail || _Tail + index < _Head || (index < 0 && index + count > 0))
                throw new ArgumentException("index (" + index + ") and count point to data outside of the packet.", "index");
            string val = "";
            if (index < 0)
            {
                for (int i = 0; i < count; i++)
                {
                    if (_Buffer[_Tail + index + i] == 0)
                        break;
                    // Each byte becomes the char with the same code (0-255), so ASCII bytes map
                    // directly and bytes above 127 come out as Latin-1 characters.
                    val += ((char)_Buffer[_Tail + index + i]).ToString();
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    if (_Buffer[_Head + index + i] == 0)
                        break;
                    val += ((char)_Buffer[_Head + index + i]).ToString();
                }
            }
            return val;
        }

        /// <summary>
        /// Writes an ASCII string to a packet (no terminator is written)
        /// </summary>
        public void WriteString(int index, string val)
        {
            // Throws NullReferenceException for a null val. The bytes fill exactly val.Length
            // positions with no zero after them, so readers rely on the field size or on bytes
            // already zero.
            if (_Head + index + val.Length > _Tail || _Tail + index < _Head || (index < 0 && index + val.Length > 0))
                throw new ArgumentException("index (" + index + ") and count point to data outside of the packet.", "index");
            if (index < 0)
            {
                for (int i = 0; i < val.Length; i++)
                    _Buffer[_Tail + index + i] = (byte)val[i];
            }
            else
            {
                for (int i = 0; i < val.Length; i++)
                    _Buffer[_Head + index + i] = (byte)val[i];
            }
        }

        /// <summary>
        /// Reads a null-terminated UTF-16 string of at most \count\ characters from a packet
        /// 
        /// This method reads each character as a 16-bit integer.
        /// </summary>
        public string ReadUTF16(int index, int count, bool littleEndian)
        {
            
            // count is in characters, so the byte range checked is count * 2.
            if (_Head + index + count * 2 > _Tail || _Tail + index < _Head || (index < 0 && index + count * 2 > 0))
                throw new ArgumentException("index (" + index + ") and count point to data outside of the packet.", "index");
            string val = "";
            // Each step moves 2 bytes. A negative index stays negative through the loop because
            // the check above requires index + count * 2 <= 0, so ReadShort keeps reading back
            // from the tail.
            for (int i = index; i < index + count * 2; i += 2)
            {
                // Each 16-bit unit becomes one char, so surrogate pairs come through as two chars
                // with nothing combined.
                char c = (char)ReadShort(i, littleEndian);
                if (c == 0)
                    break;
                val += c.ToString();
            }
            return val;
        }

        /// <summary>
        /// Writes a string to a packet as 16-bit characters (no terminator is written)
        /// </summary>
        public void WriteUTF16(int index, string val, bool littleEndian)
        {
            
            // val.Length counts UTF-16 units, so a character outside the BMP takes 4 bytes.
            if (_Head + index + val.Length * 2 > _Tail || _Tail + index < _Head || (index < 0 && index + val.Length * 2 > 0))
                throw new ArgumentException("index (" + index + ") and count point to data outside of the packet.", "index");
            for (int i = index; i < index + val.Length * 2; i += 2)
                WriteShort(i, (short)(val[(i - index) / 2]), littleEndian);
        }

        /// <summary>
        /// Method that leverages ReadUTF16()
        /// </summary>
        public string ReadUTF16(int index, int count)
        {
            return ReadUTF16(index, count, false);
        }

        /// <summary>
        /// Method that leverages WriteUTF16()
        /// </summary>
        public void WriteUTF16(int index, string val)
        {
            WriteUTF16(index, val, false);
        }

        /// <summary>
        /// Reads a null-terminated string of at most \count\ 32-bit characters from a packet
        /// 
        /// This method reads each character as a 32-bit integer and truncates it to a char.
        /// </summary>
        public string ReadUTF32(int index, int count, bool littleEndian)
        {
            
            // count is in characters, so the byte range checked is count * 4.
            if (_Head + index + count * 4 > _Tail || _Tail + index < _Head || (index < 0 && index + count * 4 > 0))
                throw new ArgumentException("index (" + index + ") and count point to data outside of the packet.", "index");
            string val = "";
            for (int i = index; i < index + count * 4; i += 4)
            {
                // The cast to char keeps only the low 16 bits, so code points above 0xFFFF lose
                // their high bits and are not turned into surrogate pairs.
                char c = (char)ReadInt(i, littleEndian);
                if (c == 0)
                    break;
                val += c.ToString();
            }
            return val;
        }

        /// <summary>
        /// Writes a string to a packet as 32-bit characters (no terminator is written)
        /// </summary>
        public void WriteUTF32(int index, string val, bool littleEndian)
        {
            
            if (_Head + index + val.Length * 4 > _Tail || _Tail + index < _Head || (index < 0 && index + val.Length * 4 > 0))
                throw new ArgumentException("index (" + index + ") and count point to data outside of the packet.", "index");
            for (int i = index; i < index + val.Length * 4; i += 4)
                WriteInt(i, val[(i - index) / 4], littleEndian);
        }

        /// <summary>
        /// Method that leverages ReadUTF32()
        /// </summary>
        public string ReadUTF32(int index, int count)
        {
            return ReadUTF32(index, count, false);
        }

        /// <summary>
        /// Method that leverages WriteUTF32()
        /// </summary>
        public void WriteUTF32(int index, string val)
        {
            WriteUTF32(index, val, false);
        }

        #endregion

        #region Floating point and double accessors

        /// <summary>
        /// Both fields share offset 0, so writing one and reading the other reinterprets the same 4
        /// bytes. This moves a float's bit pattern into an int without changing the value.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Pack = 1)]
        private class FloatConverter
        {
            [FieldOffset(0)]
            public float Float;

            [FieldOffset(0)]
            public int Int;
        }

        /// <summary>
        /// Reads a floating point number from a packet
        /// 
        /// See ReadInt().
        /// </summary>
        public float ReadFloat(int index, bool littleEndian)
        {
            // A new converter is created on each call, so no state is shared between calls.
            FloatConverter conv = new FloatConverter();
            conv.Int = ReadInt(index, littleEndian);
            return conv.Float;
        }

        /// <summary>
        /// Writes a floating point \val\ to a packet
        /// 
        /// See WriteInt().
        /// </summary>
        public void WriteFloat(int index, float val, bool littleEndian)
        {
            // The int holds the float's raw IEEE bits, so NaN payloads and the sign of zero are
            // preserved when written.
            FloatConverter conv = new FloatConverter();
            conv.Float = val;
            WriteInt(index, conv.Int, littleEndian);
        }

        /// <summary>
        /// Big-endian version of ReadFloat()
        /// </summary>
        public float ReadFloat(int index)
        {
            return ReadFloat(index, false);
        }

        /// <summary>
        /// Big-endian version of WriteFloat()
        /// </summary>
        public void WriteFloat(int index, float val)
        {
            WriteFloat(index, val, false);
        }

        /// <summary>
        /// Same overlay as FloatConverter, but for 8 bytes, mapping a double's bit pattern onto a
        /// long.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Pack = 1)]
        private class DoubleConverter
        {
            [FieldOffset(0)]
            public double Double;

            [FieldOffset(0)]
            public long Long;
        }

        /// <summary>
        /// Reads a double from a packet
        /// 
        /// See ReadLong().
        /// </summary>
        public double ReadDouble(int index, bool littleEndian)
        {
            // Gives back the exact bit pattern WriteDouble stored, with no numeric conversion.
            DoubleConverter conv = new DoubleConverter();
            conv.Long = ReadLong(index, littleEndian);
            return conv.Double;
        }

        /// <summary>
        /// Writes a double \val\ to a packet
        /// 
        /// See WriteLong().
        /// </summary>
        public void WriteDouble(int index, double val, bool littleEndian)
        {
            DoubleConverter conv = new DoubleConverter();
            conv.Double = val;
            WriteLong(index, conv.Long, littleEndian);
        }

        /// <summary>
        /// Big-endian version of ReadDouble()
        /// </summary>
        public double ReadDouble(int index)
        {
            return ReadDouble(index, false);
        }

        /// <summary>
        /// Big-endian version of WriteDouble()
        /// </summary>
        public void WriteDouble(int index, double val)
        {
            WriteDouble(index, val, false);
        }
        #endregion
    }
}
