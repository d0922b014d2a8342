namespace game.message {
  /// <summary>Product list of the 91 platform: the project's store product list.</summary>
  [System.Serializable]
  public class SC91ProductList : SCCYouProductList {
  }
}
