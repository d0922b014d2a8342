namespace game.message {
  /// <summary>Charge verification reply of the 91 platform: the project's purchase verification reply.</summary>
  [System.Serializable]
  public class SC91VerifyCharge : SCCYouVerifyCharge {
  }
}
