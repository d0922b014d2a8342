/*
 * Carries a list of product entries as repeated protocol-buffer field 1, each a nested
 * length-delimited message. AddProduct appends and clears the cached size. SerializedSize and
 * WriteTo walk the list in the same order, and MergeFrom appends one new entry per tag 10.
 */
namespace game.message {
  [global::System.Serializable]
  public class SCCYouProductList : PacketDistributed {
    public const int productFieldNumber = 1;
    private Google.ProtocolBuffers.Collections.PopsicleList<ProductInfo> product_ = new Google.ProtocolBuffers.Collections.PopsicleList<ProductInfo>();
    public global::System.Collections.Generic.IList<ProductInfo> productList {
      get {
        return Google.ProtocolBuffers.Collections.Lists.AsReadOnly<ProductInfo>(product_);
      }
    }
    public int productCount {
      get { return product_.Count; }
    }
    public ProductInfo GetProduct(int index) {
      return product_[index];
    }
    public void AddProduct(ProductInfo value) {
      product_.Add(value);
      memoizedSerializedSize = -1;
    }

    private int memoizedSerializedSize = -1;
    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      // Each entry costs its tag byte, a varint of its body length, and the body, so a 5-byte
      // entry adds 1 + 1 + 5 = 7. An empty list gives 0, and WriteTo then writes nothing.
      foreach (ProductInfo element in productList) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeTagSize(1) + Google.ProtocolBuffers.CodedOutputStream.ComputeRawVarint32Size((uint) element.SerializedSize()) + element.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      int size = SerializedSize();
      foreach (ProductInfo element in productList) {
        output.WriteTag(1, Google.ProtocolBuffers.WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    /// <summary>
    /// Repeated tags accumulate, and merging into a non-empty object appends after the existing
    /// entries. Tag 0 ends the loop; other tags fall to default and are skipped.
    /// </summary>
    public override PacketDistributed MergeFrom(Google.ProtocolBuffers.CodedInputStream input, PacketDistributed _base) {
      SCCYouProductList _this = (SCCYouProductList) _base;
      while (true) {
        uint tag = input.ReadTag();
        switch (tag) {
          case 0: {
            return _this;
          }
          default: {
            input.SkipField();
            break;
          }
          case 10: {
            ProductInfo subBuilder = new ProductInfo();
            input.ReadMessage(subBuilder);
            _this.AddProduct(subBuilder);
            break;
          }
        }
      }
    }

    /// <summary>
    /// True for an empty list; otherwise stops at the first entry that is not initialized.
    /// </summary>
    public override bool IsInitialized() {
      foreach (ProductInfo element in productList) {
        if (!element.IsInitialized()) return false;
      }
      return true;
    }
  }
}
