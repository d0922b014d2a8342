namespace Games.GlobeDefine
{
    public static class Constant
    {
        /// <summary>
        /// Card styles (Tab_Card.CardStyle) as compared with UserCardItem.GetCardStyle().
        /// </summary>
        public static class CARD_TYPE
        {
            public const int CARD = 0;
            public const int BOOK = 2;
            public const int EQUIP = 3;
        }
    }

    public enum CardStyleType
    {
        CARD_STYLE_HERO = Constant.CARD_TYPE.CARD,
    }
}
