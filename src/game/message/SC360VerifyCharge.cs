namespace game.message {
  /// <summary>Charge verification reply of the 360 platform: the project's purchase verification reply.</summary>
  [System.Serializable]
  public class SC360VerifyCharge : SCCYouVerifyCharge {
  }
}
