global using ItemTemplate = global::ItemData2;
