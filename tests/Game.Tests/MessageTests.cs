/*
 * Round-trips generated protocol-buffer messages through their byte form with ToByteArray and
 * ParseFrom into a new instance. It covers a large 64-bit id and a negative level, strings,
 * repeated ints with duplicates, and a nested list with unset fields. It also covers fields that
 * the message does not define, and a field set after the message was serialized and added to a
 * parent.
 */
using System.IO;
using System.Linq;
using game.message;
using Google.ProtocolBuffers;
using Xunit;

namespace Game.Tests {
  public class MessageTests {
    [Fact]
    public void ScalarsStringsRepeatedNestedAndAbsentFieldsSurviveTheWire() {
      PVPUserBaseData user = new PVPUserBaseData();
      user.SetNGuid(9000000001L);
      user.SetName("Hero");
      user.SetNLevel(-3);
      foreach (int id in new[] { 300, 3, 300 }) user.AddCardId(id);
      PVPUserBaseData userBack = new PVPUserBaseData();
      userBack.ParseFrom(user.ToByteArray());
      Assert.Equal(9000000001L, userBack.NGuid);
      Assert.Equal("Hero", userBack.Name);
      Assert.Equal(-3, userBack.NLevel);
      // The repeated field keeps both order and duplicates: 300, 3, 300 comes back exactly as
      // written.
      Assert.Equal(new[] { 300, 3, 300 }, userBack.cardIdList);

      SC30038 list = new SC30038();
      foreach (int id in new[] { 7, 8 }) {
        ProductInfo product = new ProductInfo();
        product.SetGoodsId(id);
        if (id == 8) product.SetGoodsName("Pack 8");
        list.AddProduct(product);
      }
      SC30038 listBack = new SC30038();
      listBack.ParseFrom(list.ToByteArray());
      Assert.Equal(2, listBack.productCount);
      Assert.Equal(8, listBack.GetProduct(1).GoodsId);
      Assert.Equal("Pack 8", listBack.GetProduct(1).GoodsName);
      ProductInfo bare = listBack.GetProduct(0);
      // Only the fields that were set come back with their Has flag true. An unset string reads as
      // empty and an unset number reads as 0.
      Assert.True(bare.HasGoodsId);
      Assert.False(bare.HasGoodsName);
      Assert.Equal(string.Empty, bare.GoodsName);
      Assert.False(bare.HasGoodsNumber);
      Assert.Equal(0, bare.GoodsNumber);
    }

    // A newer peer's fields are skipped whole; a setter after sizing is counted in the next size.
    [Fact]
    public void UnknownFieldsAreSkippedAndAChangeAfterSizingIsWritten() {
      MissionInfo mission = new MissionInfo();
      mission.SetBattleId(40);
      mission.SetCount(2);
      MemoryStream stream = new MemoryStream();
      CodedOutputStream output = CodedOutputStream.CreateInstance(stream);
      // Fields 9 and 12 are written ahead of the real message. ParseFrom must skip the string by
      // its length and the int64 as a varint, and still read BattleId and Count.
      output.WriteString(9, "newer");
      output.WriteInt64(12, 8L);
      output.Flush();
      MissionInfo back = new MissionInfo();
      back.ParseFrom(stream.ToArray().Concat(mission.ToByteArray()).ToArray());
      Assert.Equal(40, back.BattleId);
      Assert.Equal(2, back.Count);

      PBUserCopyData copy = new PBUserCopyData();
      copy.AddNormalCopy(mission);
      // Star is set only after the mission was serialized by the ParseFrom above and added to
      // copy. The read-back expects 3 in the copy's bytes.
      mission.SetStar(3);
      PBUserCopyData copyBack = new PBUserCopyData();
      copyBack.ParseFrom(copy.ToByteArray());
      Assert.Equal(3, copyBack.GetNormalCopy(0).Star);
    }
  }
}
