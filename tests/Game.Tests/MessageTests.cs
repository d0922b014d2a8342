using game.message;
using Xunit;

namespace Game.Tests {
  public class MessageTests {
    [Fact]
    public void ScalarsStringsRepeatedAndNestedFieldsSurviveTheWire() {
      PVPUserBaseData user = new PVPUserBaseData();
      user.SetNGuid(9000000001L);
      user.SetName("Hero");
      user.SetNLevel(-3);
      user.AddCardId(1026);
      user.AddCardId(1031);
      PVPUserBaseData userBack = new PVPUserBaseData();
      userBack.ParseFrom(user.ToByteArray());
      Assert.Equal(9000000001L, userBack.NGuid);
      Assert.Equal("Hero", userBack.Name);
      Assert.Equal(-3, userBack.NLevel);
      Assert.Equal(new[] { 1026, 1031 }, userBack.cardIdList);

      SC30038 list = new SC30038();
      foreach (int id in new[] { 7, 8 }) {
        ProductInfo product = new ProductInfo();
        product.SetGoodsId(id);
        product.SetGoodsName("Pack " + id);
        list.AddProduct(product);
      }
      SC30038 listBack = new SC30038();
      listBack.ParseFrom(list.ToByteArray());
      Assert.Equal(2, listBack.productCount);
      Assert.Equal(8, listBack.GetProduct(1).GoodsId);
      Assert.Equal("Pack 8", listBack.GetProduct(1).GoodsName);
    }

    [Fact]
    public void RepeatedFieldKeepsDuplicatesInWireOrder() {
      SCCardSet set = new SCCardSet();
      foreach (int id in new[] { 300, 3, 300 }) set.AddCardId(id);
      SCCardSet back = new SCCardSet();
      back.ParseFrom(set.ToByteArray());
      Assert.Equal(new[] { 300, 3, 300 }, back.cardIdList);
    }

    [Fact]
    public void AbsentOptionalFieldKeepsItsDefault() {
      ProductInfo product = new ProductInfo();
      product.SetGoodsId(5);
      ProductInfo back = new ProductInfo();
      back.ParseFrom(product.ToByteArray());
      Assert.True(back.HasGoodsId);
      Assert.False(back.HasGoodsName);
      Assert.Equal(string.Empty, back.GoodsName);
      Assert.False(back.HasGoodsNumber);
      Assert.Equal(0, back.GoodsNumber);
    }
      [Fact]
    public void LoginReplyKeepsBaseBagAndCopyData() {
      PBUserBaseData baseData = new PBUserBaseData();
      baseData.SetName("Hero");
      baseData.SetLevel(12);
      baseData.SetDollar(300);
      baseData.SetTimeSec(1800000000000L);
      CardInfo card = new CardInfo();
      card.SetCardId(77L);
      card.SetTemplateId(1026);
      PBUserBagData bagData = new PBUserBagData();
      bagData.AddCardInfo(card);
      MissionInfo mission = new MissionInfo();
      mission.SetBattleId(101);
      mission.SetStar(3);
      PBUserCopyData copyData = new PBUserCopyData();
      copyData.AddNormalCopy(mission);
      SCAskUserData reply = new SCAskUserData();
      reply.SetBaseData(baseData);
      reply.SetBagData(bagData);
      reply.SetCopyData(copyData);

      SCAskUserData back = new SCAskUserData();
      back.ParseFrom(reply.ToByteArray());
      Assert.Equal("Hero", back.BaseData.Name);
      Assert.Equal(12, back.BaseData.Level);
      Assert.Equal(300, back.BaseData.Dollar);
      Assert.Equal(1800000000000L, back.BaseData.TimeSec);
      Assert.Equal(77L, back.BagData.GetCardInfo(0).CardId);
      Assert.Equal(1026, back.BagData.GetCardInfo(0).TemplateId);
      Assert.Equal(3, back.CopyData.GetNormalCopy(0).Star);
    }
  }
}
