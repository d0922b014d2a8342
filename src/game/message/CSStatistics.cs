/*
 * Holds a statistics request of one int and eleven string fields and converts it to and from the
 * protocol buffer wire format. Each field keeps a value and a has-flag that only its setter
 * raises, and every setter clears the cached byte size. SerializedSize counts bytes for flagged
 * fields only and caches the total. WriteTo emits the same flagged fields in field-number order.
 * MergeFrom reads tags until the input ends, routing each known tag through the setters, and
 * IsInitialized reports whether all twelve flags are set.
 */
namespace game.message {
  /// <summary>Statistics request: server, account and device facts.</summary>
  [global::System.Serializable]
  public class CSStatistics : PacketDistributed {
    /// <summary>
    /// The wire tag MergeFrom matches for this field is 8, that is (1 &lt;&lt; 3) | 0, with wire
    /// type 0 meaning varint.
    /// </summary>
    public const int serverIdFieldNumber = 1;
    /// <summary>
    /// The flag tells an explicit 0 apart from a value never assigned, since only flagged fields
    /// are sized, written or counted as present; nothing in this class clears it again.
    /// </summary>
    private bool hasServerId;
    private int serverId_;
    public bool HasServerId {
      get {
        return hasServerId;
      }
    }
    public int ServerId {
      get {
        return serverId_;
      }
      set {
        SetServerId(value);
      }
    }
    /// <summary>
    /// Every path that changes the value passes through here, so the flag and the size cache cannot
    /// fall out of step with the value.
    /// </summary>
    public void SetServerId(int value) {
      hasServerId = true;
      serverId_ = value;
      // Setting -1 makes the next SerializedSize call recount instead of returning a total that no
      // longer matches the new value.
      memoizedSerializedSize = -1;
    }

    public const int accountIdFieldNumber = 2;
    private bool hasAccountId;
    /// <summary>
    /// Starts empty but unflagged, so it is left out of the output until a setter runs; after
    /// SetAccountId("") the empty string is written as a two-byte field (tag plus zero length).
    /// </summary>
    private string accountId_ = string.Empty;
    public bool HasAccountId {
      get {
        return hasAccountId;
      }
    }
    public string AccountId {
      get {
        return accountId_;
      }
      set {
        SetAccountId(value);
      }
    }
    public void SetAccountId(string value) {
      hasAccountId = true;
      accountId_ = value;
      memoizedSerializedSize = -1;
    }

    public const int rmidFieldNumber = 3;
    private bool hasRmid;
    /// <summary>
    /// Its tag is 26, that is (3 &lt;&lt; 3) | 2, with wire type 2 meaning a length-delimited
    /// string; the remaining string fields follow the same pattern up to tag 98 for field 12.
    /// </summary>
    private string rmid_ = string.Empty;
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
        SetRmid(value);
      }
    }
    public void SetRmid(string value) {
      hasRmid = true;
      rmid_ = value;
      memoizedSerializedSize = -1;
    }

    public const int localeFieldNumber = 4;
    private bool hasLocale;
    private string locale_ = string.Empty;
    public bool HasLocale {
      get {
        return hasLocale;
      }
    }
    public string Locale {
      get {
        return locale_;
      }
      set {
        SetLocale(value);
      }
    }
    public void SetLocale(string value) {
      hasLocale = true;
      locale_ = value;
      memoizedSerializedSize = -1;
    }

    public const int countryFieldNumber = 5;
    private bool hasCountry;
    private string country_ = string.Empty;
    public bool HasCountry {
      get {
        return hasCountry;
      }
    }
    public string Country {
      get {
        return country_;
      }
      set {
        SetCountry(value);
      }
    }
    public void SetCountry(string value) {
      hasCountry = true;
      country_ = value;
      memoizedSerializedSize = -1;
    }

    public const int deviceNameFieldNumber = 6;
    private bool hasDeviceName;
    private string deviceName_ = string.Empty;
    public bool HasDeviceName {
      get {
        return hasDeviceName;
      }
    }
    public string DeviceName {
      get {
        return deviceName_;
      }
      set {
        SetDeviceName(value);
      }
    }
    public void SetDeviceName(string value) {
      hasDeviceName = true;
      deviceName_ = value;
      memoizedSerializedSize = -1;
    }

    public const int systemNameFieldNumber = 7;
    private bool hasSystemName;
    private string systemName_ = string.Empty;
    public bool HasSystemName {
      get {
        return hasSystemName;
      }
    }
    public string SystemName {
      get {
        return systemName_;
      }
      set {
        SetSystemName(value);
      }
    }
    public void SetSystemName(string value) {
      hasSystemName = true;
      systemName_ = value;
      memoizedSerializedSize = -1;
    }

    public const int extraFieldNumber = 8;
    private bool hasExtra;
    private string extra_ = string.Empty;
    public bool HasExtra {
      get {
        return hasExtra;
      }
    }
    public string Extra {
      get {
        return extra_;
      }
      set {
        SetExtra(value);
      }
    }
    public void SetExtra(string value) {
      hasExtra = true;
      extra_ = value;
      memoizedSerializedSize = -1;
    }

    public const int networkStateFieldNumber = 9;
    private bool hasNetworkState;
    private string networkState_ = string.Empty;
    public bool HasNetworkState {
      get {
        return hasNetworkState;
      }
    }
    public string NetworkState {
      get {
        return networkState_;
      }
      set {
        SetNetworkState(value);
      }
    }
    public void SetNetworkState(string value) {
      hasNetworkState = true;
      networkState_ = value;
      memoizedSerializedSize = -1;
    }

    public const int networkProviderFieldNumber = 10;
    private bool hasNetworkProvider;
    private string networkProvider_ = string.Empty;
    public bool HasNetworkProvider {
      get {
        return hasNetworkProvider;
      }
    }
    public string NetworkProvider {
      get {
        return networkProvider_;
      }
      set {
        SetNetworkProvider(value);
      }
    }
    public void SetNetworkProvider(string value) {
      hasNetworkProvider = true;
      networkProvider_ = value;
      memoizedSerializedSize = -1;
    }

    public const int rootedFieldNumber = 11;
    private bool hasRooted;
    private string rooted_ = string.Empty;
    public bool HasRooted {
      get {
        return hasRooted;
      }
    }
    public string Rooted {
      get {
        return rooted_;
      }
      set {
        SetRooted(value);
      }
    }
    public void SetRooted(string value) {
      hasRooted = true;
      rooted_ = value;
      memoizedSerializedSize = -1;
    }

    public const int clientVersionFieldNumber = 12;
    private bool hasClientVersion;
    private string clientVersion_ = string.Empty;
    public bool HasClientVersion {
      get {
        return hasClientVersion;
      }
    }
    public string ClientVersion {
      get {
        return clientVersion_;
      }
      set {
        SetClientVersion(value);
      }
    }
    public void SetClientVersion(string value) {
      hasClientVersion = true;
      clientVersion_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// -1 means the size is unknown, which cannot be confused with a real size because real sizes
    /// are never negative.
    /// </summary>
    private int memoizedSerializedSize = -1;
    /// <summary>
    /// Returns the cached total when there is one; otherwise it adds up the encoded length of each
    /// flagged field in turn and stores the sum before returning it.
    /// </summary>
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (HasServerId) {
        // For example, ServerId 300 costs one tag byte plus a two-byte varint, 3 bytes in all; a
        // negative ServerId is sign-extended to a ten-byte varint, making 11.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, ServerId);
      }
      if (HasAccountId) {
        // A string field costs its tag, a varint of its UTF-8 byte count, and those bytes;
        // AccountId "abc" costs 1 + 1 + 3 = 5 bytes.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, AccountId);
      }
      if (HasRmid) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(3, Rmid);
      }
      if (HasLocale) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(4, Locale);
      }
      if (HasCountry) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(5, Country);
      }
      if (HasDeviceName) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(6, DeviceName);
      }
      if (HasSystemName) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(7, SystemName);
      }
      if (HasExtra) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(8, Extra);
      }
      if (HasNetworkState) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(9, NetworkState);
      }
      if (HasNetworkProvider) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(10, NetworkProvider);
      }
      if (HasRooted) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(11, Rooted);
      }
      if (HasClientVersion) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(12, ClientVersion);
      }
      memoizedSerializedSize = size;
      return size;
    }
    /// <summary>
    /// Uses the same has-flag checks as SerializedSize, so the bytes written match the size that
    /// was computed.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // This call refreshes the cached size if a setter has run since it was last computed.
      int size = SerializedSize();
      if (HasServerId) {
        output.WriteInt32(1, ServerId);
      }
      if (HasAccountId) {
        output.WriteString(2, AccountId);
      }
      if (HasRmid) {
        output.WriteString(3, Rmid);
      }
      if (HasLocale) {
        output.WriteString(4, Locale);
      }
      if (HasCountry) {
        output.WriteString(5, Country);
      }
      if (HasDeviceName) {
        output.WriteString(6, DeviceName);
      }
      if (HasSystemName) {
        output.WriteString(7, SystemName);
      }
      if (HasExtra) {
        output.WriteString(8, Extra);
      }
      if (HasNetworkState) {
        output.WriteString(9, NetworkState);
      }
      if (HasNetworkProvider) {
        output.WriteString(10, NetworkProvider);
      }
      if (HasRooted) {
        output.WriteString(11, Rooted);
      }
      if (HasClientVersion) {
        output.WriteString(12, ClientVersion);
      }
    }

    /// <summary>
    /// Fills the instance passed as _base, not this instance, and returns it. Passing an object
    /// that is not a CSStatistics fails at the cast.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      CSStatistics _this = (CSStatistics) _base;
      while (true) {
        // ReadTag gives 0 once the input is used up, and the case 0 below uses that to end the
        // loop.
        uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          // Tags not listed are skipped, not rejected. That includes a known field number sent
          // with another wire type: field 1 sent length-delimited arrives as tag 10, not 8, and is
          // dropped.
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            // Assigning through the property sets the flag and clears the cache. If a field occurs
            // twice in the input, the later value wins.
            _this.ServerId = input.ReadInt32();
            break;
          }
          case 18: {
            _this.AccountId = input.ReadString();
            break;
          }
          case 26: {
            _this.Rmid = input.ReadString();
            break;
          }
          case 34: {
            _this.Locale = input.ReadString();
            break;
          }
          case 42: {
            _this.Country = input.ReadString();
            break;
          }
          case 50: {
            _this.DeviceName = input.ReadString();
            break;
          }
          case 58: {
            _this.SystemName = input.ReadString();
            break;
          }
          case 66: {
            _this.Extra = input.ReadString();
            break;
          }
          case 74: {
            _this.NetworkState = input.ReadString();
            break;
          }
          case 82: {
            _this.NetworkProvider = input.ReadString();
            break;
          }
          case 90: {
            _this.Rooted = input.ReadString();
            break;
          }
          case 98: {
            _this.ClientVersion = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// The message counts as complete only when every one of the twelve fields has been set, even
    /// when it was set to 0 or an empty string.
    /// </summary>
    public override bool IsInitialized() {
      if (!hasServerId) return false;
      if (!hasAccountId) return false;
      if (!hasRmid) return false;
      if (!hasLocale) return false;
      if (!hasCountry) return false;
      if (!hasDeviceName) return false;
      if (!hasSystemName) return false;
      if (!hasExtra) return false;
      if (!hasNetworkState) return false;
      if (!hasNetworkProvider) return false;
      if (!hasRooted) return false;
      if (!hasClientVersion) return false;
      return true;
    }
  }
}
