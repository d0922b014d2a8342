using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;
namespace game.message {
  /// <summary>Product list of the 91 platform.</summary>
  [Serializable]
  public class SC91ProductList : PacketDistributed {
    private PopsicleList<ProductInfo> product_ = new PopsicleList<ProductInfo>();
    public IList<ProductInfo> productList { get { return Lists.AsReadOnly(product_); } }
    public int productCount { get { return product_.Count; } }
    public ProductInfo GetProduct(int index) { return product_[index]; }
    public void AddProduct(ProductInfo value) { product_.Add(value); }
    private int memoizedSerializedSize = -1;

    public override int SerializedSize() {
      int size = memoizedSerializedSize;
      if (size != -1) return size;
      size = 0;
      foreach (ProductInfo element in productList) {
        int msgSize = element.SerializedSize();
        size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeRawVarint32Size((uint) msgSize) + msgSize;
      }
      memoizedSerializedSize = size;
      return size;
    }

    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      foreach (ProductInfo element in productList) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input, PacketDistributed _base) {
      SC91ProductList _this = (SC91ProductList) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          case 10: { ProductInfo sub = new ProductInfo(); input.ReadMessage(sub); _this.AddProduct(sub); break; }
        }
      }
      return _this;
    }

    public override bool IsInitialized() {
      foreach (ProductInfo element in productList) if (!element.IsInitialized()) return false;
      return true;
    }
  }
}
