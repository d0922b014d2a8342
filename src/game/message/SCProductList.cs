/*
 * Encodes a server-to-client packet of an int isFirst and a repeated list of ProductInfo messages
 * in Protocol Buffers wire format. AddProduct appends and clears the cached size. SerializedSize
 * and WriteTo give each product its own tag 2, length prefix and body, in list order. MergeFrom
 * appends one freshly decoded ProductInfo per tag 18, and IsInitialized requires isFirst and
 * checks every product.
 */
using System;
using System.Collections;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.DescriptorProtos;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers;
namespace game.message {
  [Serializable]
  public class SCProductList : PacketDistributed {

    #region Generated Fields

    public const int isFirstFieldNumber = 1;

    public const int productFieldNumber = 2;

    #endregion

    #region Generated Public Properties and methods

    private bool hasIsFirst;

    private int isFirst_;

    public bool HasIsFirst {
      get { return hasIsFirst; }
    }

    public int IsFirst {
      get { return isFirst_; }
      set { SetIsFirst(value); }
    }

    public void SetIsFirst(int value) {
      hasIsFirst = true;
      isFirst_ = value;
      memoizedSerializedSize = -1;
    }

    /// <summary>
    /// Read through the read-only productList view or GetProduct by index; only AddProduct adds
    /// entries.
    /// </summary>
    private Google.ProtocolBuffers.Collections.PopsicleList<ProductInfo> product_ = new Google.ProtocolBuffers.Collections.PopsicleList<ProductInfo>();

    public System.Collections.Generic.IList<ProductInfo> productList {
      get { return Lists.AsReadOnly(product_); }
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
      if (size != -1) {
        return size;
      }

      size = 0;
      if (HasIsFirst) {
        size += CodedOutputStream.ComputeInt32Size(1, IsFirst);
      }
      // Each product costs 1 tag byte, a length varint and its body; bodies of 10 and 150 bytes
      // give 12 + 153 = 165, and an empty list adds 0.
      foreach (ProductInfo element in productList) {
        size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeRawVarint32Size((uint)element.SerializedSize()) + element.SerializedSize();
      }
      memoizedSerializedSize = size;
      return size;
    }
    public override void WriteTo(CodedOutputStream output) {
      int size = SerializedSize();
      if (HasIsFirst) {
        output.WriteInt32(1, IsFirst);
      }
      foreach (ProductInfo element in productList) {
        output.WriteTag(2, WireFormat.WireType.LengthDelimited);
        output.WriteRawVarint32((uint) element.SerializedSize());
        element.WriteTo(output);
      }
    }

    public override PacketDistributed MergeFrom(CodedInputStream input,PacketDistributed _base) {
      SCProductList _this = (SCProductList) _base;
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            _this.IsFirst = input.ReadInt32();
            break;
          }
          // Each tag 18 adds a new element, so products keep wire order and duplicates are kept.
          case 18: {
            ProductInfo subMessage = new ProductInfo();
            input.ReadMessage(subMessage);
            _this.AddProduct(subMessage);
            break;
          }
        }
      }

      return _this;
    }

    public override bool IsInitialized() {
      // Fails if isFirst is unset or any product reports incomplete; an empty list passes.
      if (!hasIsFirst) return false;
      foreach (ProductInfo element in productList) {
        if (!element.IsInitialized()) return false;
      }
      return true;
    }
    #endregion

  }

}
