/*
 * Reads a block of fixed-size records made of a one-byte type code, a word giving the record size,
 * a word giving the record count, and then that many records. Each concrete array names the type
 * it expects through GetRecordType. Each item parses itself from the stream, and the array checks
 * that every item consumed exactly the declared record size.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace lornerex.Welmerio.Digitach
{
    public abstract class ValbevoRecordArrayItem
    {
        public abstract void LoadFromStream(System.IO.Stream stream, int expectedLength);
    }

    public abstract class ValbevoRecordArray<T>
        where T : ValbevoRecordArrayItem
    {
        /// <summary>
        /// Hold the header values from the last LoadFromStream call.
        /// </summary>
        public ValbevoRecordType recordType;
        public ushort recordSize;
        public ushort noOfRecords;


        public abstract ValbevoRecordType GetRecordType();

        [UI.bbTreezMember]
        public List<T> Records = new List<T>();

        /// <summary>
        /// Throws ArgumentOutOfRangeException when no records were loaded.
        /// </summary>
        public T First
        {
            get { return Records[0]; }
        }

        /// <summary>
        /// Uses T's parameterless constructor. Subclasses may override this to supply a prepared
        /// item.
        /// </summary>
        public virtual T CreateInstance()
        {
            return (T)Activator.CreateInstance(typeof(T));
        }
        public void LoadFromStream(Stream stream)
        {
            byte pomByte = 0;
            dtDigitachUtils.dtReadByte(stream, out pomByte);
            // Passing a byte to Enum.IsDefined works only while ValbevoRecordType's underlying type is
            // byte. Otherwise it throws.
            if (Enum.IsDefined(typeof(ValbevoRecordType), pomByte) == false)
            {
                throw new Exception("Nespravny recordType " + pomByte.ToString("X2"));
            }
            recordType = (ValbevoRecordType)pomByte;
            if (recordType != GetRecordType())
            {
                throw new Exception("recordType " + recordType.ToString() + " sa nezhoduje s recordTypom " + GetRecordType().ToString());
            }
            dtDigitachUtils.dtReadWord(stream, out recordSize);
            dtDigitachUtils.dtReadWord(stream, out noOfRecords);
            for (int i = 0; i < noOfRecords; i++)
            {
                T pom = CreateInstance();
                // Requires a stream with a readable Position. If recordSize is 20 and an item
                // starts at 100, it must stop at exactly 120, otherwise loading throws.
                long next = stream.Position + recordSize;
                pom.LoadFromStream(stream, recordSize);
                if (stream.Position != next)
                {
                    throw new Exception("Record nezodpoveda adresam recordov " + pom.ToString());
                }
                // Records is never cleared here, so a second call appends to the earlier records.
                Records.Add(pom);
            }
        }
    }
}
