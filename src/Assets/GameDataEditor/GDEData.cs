/*
 * Plain serializable records of saved data: user money, and each car's unlock flag, level, upgrade
 * cost and priced paint and wheel items, whose lists start empty.
 */
using System.Collections.Generic;

namespace GameDataEditor {
    [System.Serializable]
    public class GDEUserDataData {
        public int money;
    }

    [System.Serializable]
    public class GDECarData {
        public bool isunlcok;
        public int currentLevel;
        public int upgradeMoney;
        public List<GDEItemData> paint_list = new List<GDEItemData>();
        public List<GDEItemData> wheel_list = new List<GDEItemData>();
    }

    [System.Serializable]
    public class GDEItemData {
        public bool isunlcok;
        public int money;
    }
}
