/*
 * Checks that CardListItemPool hands a pooled item back active with its click handler cleared, and
 * that it makes a new item once its pool is empty.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests {
  [Collection("Engine")]
  public class ScreenTests {
    public ScreenTests() {
      EngineHost.Reset();
    }

    [Fact]
    public void PooledCardItemComesBackActiveWithoutItsOldClickHandler() {
      GameObject item = CardListItemPool.Instance.GetListItem("HeroItem");
      UIEventListener.Get(item).onClick += go => { };
      CardListItemPool.Instance.DestroyItemAndPushToPool(item, "HeroItem");
      Assert.False(item.activeSelf);

      Assert.Same(item, CardListItemPool.Instance.GetListItem("HeroItem"));
      Assert.True(item.activeSelf);
      Assert.Null(UIEventListener.Get(item).onClick);
      // The one pooled item was taken at the previous request, so this call must yield a different
      // object.
      Assert.NotSame(item, CardListItemPool.Instance.GetListItem("HeroItem"));
    }
  }
}
