/*
 * Uses the same layout as SCPlayerLogin with a string rmid added as field 1, which moves account
 * id, guide step and the repeated activities list to fields 2 to 4. Setters and AddActivities mark
 * presence or grow the list and clear the cached size. SerializedSize and WriteTo follow field
 * order 1 to 4, and MergeFrom reads tags 10, 18, 24 and 32 into the object passed. IsInitialized
 * requires both strings.
 */
using System;
using System.Collections;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.DescriptorProtos;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers;
namespace game.message {
  [Serializable]
  public class SCQuickPlayerLogin : PacketDistributed {

    #region Generated Fields

    /// <summary>
    /// The numbers are shifted by one from SCPlayerLogin, so activities are field 4 with tag 32,
    /// not 24.
    /// </summary>
    public const int rmidFieldNumber = 1;

    public const int accountIdFieldNumber = 2;

    public const int guide_finished_stepFieldNumber = 3;

    public const int activitiesFieldNumber = 4;

    #endregion

    #region Generated Public Properties and methods

    private bool hasRmid;

    /// <summary>
    /// Starts empty with hasRmid false. IsInitialized fails until SetRmid or tag 10 sets it, and an
    /// explicitly set empty string satisfies it.
    /// </summary>
    private string rmid_ = string.Empty;

    public bool HasRmid {
      get { return hasRmid; }
    }

    public string Rmid {
      get { return rmid_; }
      set { SetRmid(value); }
    }

    public void SetRmid(string value) {
      hasRmid = true;
      rmid_ = value;
      memoizedSerializedSize = -1;
    }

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
      if (HasRmid) {
        size += CodedOutputStream.ComputeStringSize(1, Rmid);
      }
      if (HasAccountId) {
        size += CodedOutputStream.ComputeStringSize(2, AccountId);
      }
      if (HasGuide_finished_step) {
        size += CodedOutputStream.ComputeInt32Size(3, Guide_finished_step);
      }
      {
        int dataSize = 0;
        foreach (int element in activitiesList) {
          dataSize += CodedOutputStream.ComputeInt32SizeNoTag(element);
        }
        size += dataSize;
        // Field 4 still fits a one-byte tag, so each element adds 1 plus its value bytes; three
        // activities of value 1 give 3 + 3 = 6.
        size += 1 * activities_.Count;
      }
      // The size is cached once; adding an activity clears it.
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasRmid) {
        output.WriteString(1, Rmid);
      }
      if (HasAccountId) {
        output.WriteString(2, AccountId);
      }
      if (HasGuide_finished_step) {
        output.WriteInt32(3, Guide_finished_step);
      }
      // Elements are written in list order, each with its own tag.
      if (activities_.Count > 0) {
        foreach (int element in activitiesList) {
          output.WriteInt32(4, element);
        }
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input,PacketDistributed _base) {
      SCQuickPlayerLogin _this = (SCQuickPlayerLogin) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default: {
            input.SkipField();
            break;
          }
          case 10: {
            _this.Rmid = input.ReadString();
            break;
          }
          case 18: {
            _this.AccountId = input.ReadString();
            break;
          }
          case 24: {
            _this.Guide_finished_step = input.ReadInt32();
            break;
          }
          // Tag 32 is field 4 as a varint; each value is appended and never replaces an earlier
          // one.
          case 32: {
            _this.AddActivities(input.ReadInt32());
            break;
          }
        }
      }

      return _this;
    }

    /// <summary>
    /// Guide step and activities are optional; only the two strings must be present.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasRmid) return false;
      if (!hasAccountId) return false;
      return true;
    }
    #endregion

  }

}
