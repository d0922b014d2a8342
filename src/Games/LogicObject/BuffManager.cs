/*
 * Keeps every buff it creates in one list as a lazily created singleton. A buff is made only for a
 * non-null owner and a buff id found in the table, and it is played before it is added to the
 * list. DestroyBuff destroys a buff and removes it from the list. OnDestroy destroys all remaining
 * buffs and then unloads unused assets.
 */
using System.Collections.Generic;
using GCGame.Table;
using UnityEngine;

namespace Games.LogicObject
{
    /// <summary>
    /// buff or debuff
    /// </summary>
    public class BuffManager
    {
        public BuffManager()
        {
            buffs = new List<Buff>();
        }

        private List<Buff> buffs;
        // 加减buff图标动画
        public tk2dAnimatedSprite buffPrefab;

        private static BuffManager mInstance = null;
        public static BuffManager GetMe()
        {
            if (mInstance == null)
            {
                mInstance = new BuffManager();
            }
            return mInstance;
        }

        public Buff CreateBuff(int id, int buff_value, BattleCard owner)
        {
            // A null owner returns null without logging; an unknown id logs an error.
            if (owner == null) return null;
            if( TableManager.GetBuffByID(id) == null)
            {
                Debug.LogError("CreateBuff(), no such buff ! buff id = " + id);
                return null;
            }
            Buff buff = new Buff(id, buff_value, owner);
            buff.Play();
            buffs.Add(buff);
            return buff;
        }

        public void DestroyBuff(Buff bf)
        {
            if (bf != null)
            {
                bf.Destroy();
                buffs.Remove(bf);
            }
        }

        public void OnDestroy()
        {
            // Iterates over a copy, because DestroyBuff removes items from buffs, and changing the
            // list inside a foreach over it would throw.
            foreach(var buff in buffs.ToArray())
            {
                DestroyBuff(buff);
            }
            buffs.Clear();
            Resources.UnloadUnusedAssets();
        }
    }
}
