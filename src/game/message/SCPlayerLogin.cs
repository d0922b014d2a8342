/*
 * Encodes a server-to-client login packet in Protocol Buffers wire format: an optional account id
 * string, an optional guide step int and a repeated list of int activities. The two scalars carry
 * has-flags. Activities live in a list that only AddActivities grows, and each call clears the
 * cached size. SerializedSize and WriteTo treat the list as one tagged varint per element, and
 * MergeFrom appends every tag-24 value, so merging into an object that already has activities adds
 * to them. No field is required.
 */
using System;
using System.Collections;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.DescriptorProtos;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers;
namespace game.message {
  [Serializable]
  public class SCPlayerLogin : PacketDistributed {

    #region Generated Fields

    public const int accountIdFieldNumber = 1;

    public const int guide_finished_stepFieldNumber = 2;

    public const int activitiesFieldNumber = 3;

    #endregion

    #region Generated Public Properties and methods

    private bool hasAccountId;

    private string accountId_ = string.Empty;

    public bool HasAccountId {
      get { return hasAccountId; }
    }

    public string AccountId {
      get { return accountId_; }
      set { SetAccountId(value); }
    }

    public void SetAccountId(string value) {
      hasAccountId = true;
      accountId_ = value;
      memoizedSerializedSize = -1;
    }

    private bool hasGuide_finished_step;

    private int guide_finished_step_;

    public bool HasGuide_finished_step {
      get { return hasGuide_finished_step; }
    }

    public int Guide_finished_step {
      get { return guide_finished_step_; }
      set { SetGuide_finished_step(value); }
    }

    public void SetGuide_finished_step(int value) {
      hasGuide_finished_step = true;
      guide_finished_step_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Exposed only as a read-only view through activitiesList; insertion order is kept and is the
    /// order written.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<int> activities_ = new Google.ProtocolBuffers.Collections.PopsicleList<int>();

    public System.Collections.Generic.IList<int> activitiesList {
      get { return Lists.AsReadOnly(activities_); }
    }

    public int activitiesCount {
      get { return activities_.Count; }
    }

    public int GetActivities(int index) {
      return activities_[index];
    }

    public void AddActivities(int value) {
      activities_.Add(value);
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) {
        return size;
      }

      size = 0;
      if (HasAccountId) {
        // A string costs a tag, a length varint and its UTF-8 bytes. An unset id adds nothing,
        // while an explicitly set empty string adds 2.
        size += CodedOutputStream.ComputeStringSize(1, AccountId);
      }
      if (HasGuide_finished_step) {
        size += CodedOutputStream.ComputeInt32Size(2, Guide_finished_step);
      }
      {
        // Each element carries its own tag, and field 3 fits a one-byte tag, hence 1 * Count;
        // activities 5 and 300 give 1 + 2 value bytes plus 2 tag bytes = 5.
        int dataSize = 0;
        foreach (int element in activitiesList) {
          dataSize += CodedOutputStream.ComputeInt32SizeNoTag(element);
        }
        size += dataSize;
        size += 1 * activities_.Count;
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasAccountId) {
        output.WriteString(1, AccountId);
      }
      if (HasGuide_finished_step) {
        output.WriteInt32(2, Guide_finished_step);
      }
      // An empty list writes nothing, matching the 0 it adds to the size.
      if (activities_.Count > 0) {
        foreach (int element in activitiesList) {
          output.WriteInt32(3, element);
        }
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input,PacketDistributed _base) {
      SCPlayerLogin _this = (SCPlayerLogin) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default: {
            input.SkipField();
            break;
          }
          case 10: {
            _this.AccountId = input.ReadString();
            break;
          }
          case 16: {
            _this.Guide_finished_step = input.ReadInt32();
            break;
          }
          // Tag 24 is field 3 as a varint; each occurrence appends, so duplicates are kept.
          case 24: {
            _this.AddActivities(input.ReadInt32());
            break;
          }
        }
      }

      return _this;
    }

    /// <summary>
    /// Every field is optional, so any new or decoded instance passes.
    /// </summary>
    public override bool IsInitialized() {
      return true;
    }
    #endregion

  }

}
