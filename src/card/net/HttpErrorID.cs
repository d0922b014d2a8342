namespace card.net {
  /// <summary>Errors that the HTTP layer hands to NetworkReceiver.handleError.</summary>
  public enum HttpErrorID {
    VERSION_ERROR = 1,
    PLAYER_ID_ERROR = 2,
    PLAYER_ACCOUNT_EXCEPTION = 3,
    ERROR_PLAYER_UPGREAD_LEVEL_ERROR = 4,
    NETWORK_ERROR = 5,
  }
}
