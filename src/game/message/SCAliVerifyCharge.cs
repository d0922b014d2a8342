namespace game.message {
  /// <summary>Charge verification reply of the Alipay platform: the project's purchase verification reply.</summary>
  [System.Serializable]
  public class SCAliVerifyCharge : SCCYouVerifyCharge {
  }
}
