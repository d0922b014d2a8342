namespace game.message {
  /// <summary>Product list of the Alipay platform: the project's store product list.</summary>
  [System.Serializable]
  public class SCAliProductList : SCCYouProductList {
  }
}
