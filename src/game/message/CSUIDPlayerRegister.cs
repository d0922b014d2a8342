/*
 * Holds a registration message with five optional string fields and converts it to and from the
 * protocol buffer wire format. Each setter marks its field present and clears the cached size.
 * SerializedSize and WriteTo then handle only the flagged fields, in field-number order 1 to 5.
 * MergeFrom reads tags until the input ends and routes each known tag through the same setters, so
 * decoded fields are flagged too. IsInitialized checks that Version, Uid and AccountName have been
 * set; Rmid and Platform may stay absent.
 */
namespace game.message
{
    [System.Serializable]
    public class CSUIDPlayerRegister : PacketDistributed
    {
        public const int rmidFieldNumber = 1;
        public const int versionFieldNumber = 2;
        public const int uidFieldNumber = 3;
        public const int accountNameFieldNumber = 4;
        public const int platformFieldNumber = 5;
        /// <summary>
        /// Presence flags stay false until the matching setter runs. An explicitly set empty string
        /// is still flagged and written, while an untouched field produces no bytes.
        /// </summary>
        private bool hasRmid;
        private bool hasVersion;
        private bool hasUid;
        private bool hasAccountName;
        private bool hasPlatform;
        /// <summary>
        /// Unset fields read as empty strings rather than null, so the getters never return null
        /// for a field that was never set.
        /// </summary>
        private string rmid_ = string.Empty;
        private string version_ = string.Empty;
        private string uid_ = string.Empty;
        private string accountName_ = string.Empty;
        private string platform_ = string.Empty;

        public CSUIDPlayerRegister()
        {
        }

        public bool HasRmid {
            get {
                return hasRmid;
            }
        }

        public string Rmid {
            get {
                return rmid_;
            }
            set {
                SetRmid (value);
            }
        }

        /// <summary>
        /// The Rmid property setter and this method take the same path. Both flag the field and
        /// drop the cached size, so the next SerializedSize call counts again.
        /// </summary>
        public void SetRmid (string value)
        {
            hasRmid = true;
            rmid_ = value;
            memoizedSerializedSize = -1;
        }

        public bool HasVersion {
            get {
                return hasVersion;
            }
        }

        public string Version {
            get {
                return version_;
            }
            set {
                SetVersion (value);
            }
        }

        public void SetVersion (string value)
        {
            hasVersion = true;
            version_ = value;
            memoizedSerializedSize = -1;
        }

        public bool HasUid {
            get {
                return hasUid;
            }
        }

        public string Uid {
            get {
                return uid_;
            }
            set {
                SetUid (value);
            }
        }

        public void SetUid (string value)
        {
            hasUid = true;
            uid_ = value;
            memoizedSerializedSize = -1;
        }

        public bool HasAccountName {
            get {
                return hasAccountName;
            }
        }

        public string AccountName {
            get {
                return accountName_;
            }
            set {
                SetAccountName (value);
            }
        }

        public void SetAccountName (string value)
        {
            hasAccountName = true;
            accountName_ = value;
            memoizedSerializedSize = -1;
        }

        public bool HasPlatform {
            get {
                return hasPlatform;
            }
        }

        public string Platform {
            get {
                return platform_;
            }
            set {
                SetPlatform (value);
            }
        }

        public void SetPlatform (string value)
        {
            hasPlatform = true;
            platform_ = value;
            memoizedSerializedSize = -1;
        }

        /// <summary>
        /// -1 means the size is not yet computed. Setters reset it, so a field set after the
        /// first SerializedSize or WriteTo call is counted.
        /// </summary>
        private int memoizedSerializedSize = -1;

        /// <summary>
        /// Returns the cached byte count when there is one. Otherwise it sums, for each flagged
        /// field, one tag byte, a varint length and the string's UTF-8 bytes. For example, Uid
        /// "abc" alone gives 1 + 1 + 3 = 5.
        /// </summary>
        public override int SerializedSize ()
        {
            int size = memoizedSerializedSize;
            if (size != -1)
                return size;
            
            size = 0;
            if (HasRmid)
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize (1, Rmid);
            
            if (HasVersion)
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize (2, Version);
            
            if (HasUid)
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize (3, Uid);
            
            if (HasAccountName)
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize (4, AccountName);
            
            if (HasPlatform)
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize (5, Platform);
            
            memoizedSerializedSize = size;
            return size;
        }

        public override void WriteTo (Google.ProtocolBuffers.CodedOutputStream output)
        {
            int size = SerializedSize ();
            // Fields go out in ascending field number, the same order SerializedSize counts them.
            // Absent fields write nothing.
            if (HasRmid) {
                output.WriteString (1, Rmid);
            }
            if (HasVersion) {
                output.WriteString (2, Version);
            }
            if (HasUid) {
                output.WriteString (3, Uid);
            }
            if (HasAccountName) {
                output.WriteString (4, AccountName);
            }
            if (HasPlatform) {
                output.WriteString (5, Platform);
            }
        }

        /// <summary>
        /// Decodes into the message passed as _base, which need not be this instance, and returns
        /// it. The cast throws InvalidCastException if _base is another message type. Fields
        /// already set on _base keep their values unless the input carries the same field, in which
        /// case the later value replaces them.
        /// </summary>
        public override PacketDistributed MergeFrom (Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base)
        {
            CSUIDPlayerRegister _this = (CSUIDPlayerRegister)_base;
            while (true) {
                // Each tag is the field number shifted left three bits plus wire type 2 for
                // strings. Field 1 gives 10, field 2 gives 18, and so on up to field 5, which
                // gives 42.
                uint tag = input.ReadTag ();
                switch (tag) {
                // ReadTag yields 0 when the input is exhausted, which is the only exit from the
                // loop.
                case 0:
                    {
                        return _this;
                    }
                default:
                    {
                        // Tags not listed below are skipped and their content discarded. This
                        // includes a field number this class lacks, or a known number sent with
                        // another wire type.
                        input.SkipField ();
                        break;
                    }
                case 10:
                    {
                        _this.Rmid = input.ReadString ();
                        break;
                    }
                case 18:
                    {
                        _this.Version = input.ReadString ();
                        break;
                    }
                case 26:
                    {
                        _this.Uid = input.ReadString ();
                        break;
                    }
                case 34:
                    {
                        _this.AccountName = input.ReadString ();
                        break;
                    }
                case 42:
                    {
                        _this.Platform = input.ReadString ();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only Version, Uid and AccountName are required, so a message with just Rmid and Platform
        /// set reports false.
        /// </summary>
        public override bool IsInitialized ()
        {
            if (!hasVersion)
                return false;
            
            if (!hasUid)
                return false;
            
            if (!hasAccountName)
                return false;
            
            return true;
        }
    }
}
