/*
 * Encodes and decodes a protobuf-style packet holding a PBUserBaseData and a PBUserBagData as
 * fields 1 and 2, both length-delimited sub-messages. The setters mark a field as present and
 * clear the cached size. SerializedSize computes and caches the total length, and WriteTo emits
 * both fields in field order. MergeFrom reads tags until it reaches 0 and replaces each field with
 * a freshly parsed sub-message.
 */
using Google.ProtocolBuffers;

namespace game.message
{
    [System.Serializable]
    public class SCscode : PacketDistributed
    {
        public const int baseDataFieldNumber = 1;
        private bool hasBaseData;
        /// <summary>
        /// Starts as an empty instance, so BaseData is non-null even before any set, and size or
        /// write calls work on a new packet.
        /// </summary>
        private game.message.PBUserBaseData baseData_ = new game.message.PBUserBaseData();
        public const int bagDataFieldNumber = 2;
        private bool hasBagData;
        private game.message.PBUserBagData bagData_ = new game.message.PBUserBagData();
        /// <summary>
        /// -1 means no size has been computed yet; each setter resets it to -1.
        /// </summary>
        private int memoizedSerializedSize = -1;

        public SCscode() { }

        public bool HasBaseData { get { return hasBaseData; } }
        public game.message.PBUserBaseData BaseData { get { return baseData_; } set { SetBaseData(value); } }
        public void SetBaseData(game.message.PBUserBaseData value)
        {
            hasBaseData = true;
            baseData_ = value;
            memoizedSerializedSize = -1;
        }

        public bool HasBagData { get { return hasBagData; } }
        public game.message.PBUserBagData BagData { get { return bagData_; } set { SetBagData(value); } }
        public void SetBagData(game.message.PBUserBagData value)
        {
            hasBagData = true;
            bagData_ = value;
            memoizedSerializedSize = -1;
        }

        /// <summary>
        /// Counts both fields whether or not their has-flags are set. For example, a 5-byte
        /// BaseData adds a 1-byte tag, a 1-byte length varint and the 5 bytes, which is 7.
        /// </summary>
        public override int SerializedSize()
        {
            int size = memoizedSerializedSize;
            if (size != -1) return size;

            size = 0;
            int baseDataSize = BaseData.SerializedSize();
            size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeRawVarint32Size((uint)baseDataSize) + baseDataSize;
            int bagDataSize = BagData.SerializedSize();
            size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeRawVarint32Size((uint)bagDataSize) + bagDataSize;
            memoizedSerializedSize = size;
            return size;
        }

        /// <summary>
        /// Writes both fields unconditionally, matching SerializedSize, with each body preceded by
        /// its byte length as a varint.
        /// </summary>
        public override void WriteTo(CodedOutputStream output)
        {
            int size = SerializedSize();
            output.WriteTag(1, WireFormat.WireType.LengthDelimited);
            output.WriteRawVarint32((uint)BaseData.SerializedSize());
            BaseData.WriteTo(output);
            output.WriteTag(2, WireFormat.WireType.LengthDelimited);
            output.WriteRawVarint32((uint)BagData.SerializedSize());
            BagData.WriteTo(output);
        }

        public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base)
        {
            // The cast throws unless _base is an SCscode.
            game.message.SCscode _this = (game.message.SCscode)_base;
            while (true)
            {
                uint tag = input.ReadTag();
                switch (tag)
                {
                    // A tag of 0 signals the end of input.
                    case 0:
                        {
                            return _this;
                        }
                    default:
                        {
                            input.SkipField();
                            break;
                        }
                    // 10 is field 1 with wire type 2 (1<<3|2); 18 is field 2 (2<<3|2). A repeated
                    // field replaces the earlier value instead of merging with it.
                    case 10:
                        {
                            game.message.PBUserBaseData subMessage = new game.message.PBUserBaseData();
                            input.ReadMessage(subMessage);
                            _this.BaseData = subMessage;
                            break;
                        }
                    case 18:
                        {
                            game.message.PBUserBagData subMessage = new game.message.PBUserBagData();
                            input.ReadMessage(subMessage);
                            _this.BagData = subMessage;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Only checks sub-messages whose has-flag is set, so the default instances are never
        /// checked.
        /// </summary>
        public override bool IsInitialized()
        {
            if (HasBaseData)
            {
                if (!BaseData.IsInitialized()) return false;
            }
            if (HasBagData)
            {
                if (!BagData.IsInitialized()) return false;
            }
            return true;
        }
    }
}
