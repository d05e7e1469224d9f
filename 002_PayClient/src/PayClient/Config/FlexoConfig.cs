namespace PayClient.Config
{
    using System;
    using System.Globalization;
    using System.Xml.Serialization;

    /// <summary>
    /// XML-serialized Flexo settings: a fixed ring of 10 quick-start items and an article table of
    /// at most 50 entries.
    /// </summary>
    public class FlexoConfig
    {
        private const int NumberQuickStartItems = 10;

        [XmlIgnore] public const int MaxNumberArticles = 50;

        [XmlArray("QuickStartItems")]
        [XmlArrayItem("Item", IsNullable = false)]
        public FlexoConfigItem[] Items;

        public int SelectedItem;

        [XmlArray("FlexoArticleTable")]
        [XmlArrayItem("FlexoArticle", IsNullable = false)]
        public FlexoArticles[] FlexoArticlesTable;

        public FlexoConfig()
        {
            Items = new FlexoConfigItem[NumberQuickStartItems];
            // The table entries start as null and are filled only by Initialize or by
            // deserialization.
            FlexoArticlesTable = new FlexoArticles[MaxNumberArticles];
        }

        public void Initialize()
        {
            InitializeQuickStartItems();
            // The unit price is stored as text with a comma decimal separator.
            FlexoArticlesTable[0] = new FlexoArticles { ArticleName = "Example", ArticleNumber = "100", UnitPrice = "0,01" };
        }

        /// <summary>
        /// Reads a unit price stored with a comma ("0,01") or typed with a dot ("0.01") as the same
        /// value in any culture: commas are read as decimal points.
        /// </summary>
        public static decimal ReadUnitPrice(string unitPrice)
        {
            return Convert.ToDecimal(unitPrice.Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        private void InitializeQuickStartItems()
        {
            for (var i = 0; i < NumberQuickStartItems; i++)
            {
                Items[i] = new FlexoConfigItem
                {
                    FlexoQuickStartArticles = new FlexoQuickStartArticles[0],
                    FlexoParameters = new FlexoParameter[0]
                };
            }
            SelectedItem = 0;
        }

        /// <summary>
        /// Wraps around: index 0 goes back to 9, and 9 moves forward to 0.
        /// </summary>
        public void SelectPrevious()
        {
            if (SelectedItem > 0)
            {
                SelectedItem--;
            }
            else
            {
                SelectedItem = NumberQuickStartItems - 1;
            }
        }

        public void SelectNext()
        {
            if (SelectedItem < (NumberQuickStartItems - 1))
            {
                SelectedItem++;
            }
            else
            {
                SelectedItem = 0;
            }
        }

        /// <summary>
        /// When it is called, the quick start items are reinitialized and the first article is reset to the example article
        /// </summary>
        public void ClearAll()
        {
            Initialize();
        }

        /// <summary>
        /// When it is called, resets the SelectedItem variable to zero (should be called after using config parameters)
        /// </summary>
        public void ResetSelectedItem() // should be called after the use of xml params
        {
            SelectedItem = 0;
        }

        /// <summary>
        /// Should be called first to list items in combobox.
        /// The call of this method resets SelectedItem variable.
        /// </summary>
        public string GetFirstItemName()
        {
            SelectedItem = 0;
            return GetFlexoItemName();
        }

        public string GetNextItemName()
        {
            return GetFlexoItemName();
        }

        /// <summary>
        /// Enumeration cursor that shares SelectedItem: returns the next non-empty name, or null at
        /// the end and resets the index to 0.
        /// </summary>
        private string GetFlexoItemName()
        {
            if (SelectedItem == NumberQuickStartItems) // we have reached the end of list
            {
                SelectedItem = 0;
                return null;
            }
            // A deserialized list of the wrong length is replaced with empty items, and null is
            // returned, so the enumeration ends.
            if (Items.Length != NumberQuickStartItems)
            {
                Items = new FlexoConfigItem[NumberQuickStartItems];
                InitializeQuickStartItems();
                return null;
            }
            do
            {
                // find first item not empty; a slot left null by deserialization counts as empty
                if (Items[SelectedItem] != null && !string.IsNullOrEmpty(Items[SelectedItem].FlexoItemName))
                {
                    SelectedItem++;
                    return Items[SelectedItem - 1].FlexoItemName;
                }
                SelectedItem++;
            } while (SelectedItem < NumberQuickStartItems);

            SelectedItem = 0;
            return null;
        }

        public FlexoConfigItem GetSelectedItem()
        {
            // Creates the item on first access, because deserialized arrays may hold null slots.
            return Items[SelectedItem] ?? (Items[SelectedItem] = new FlexoConfigItem());
        }

        public int GetSelectedItemIndex()
        {
            return SelectedItem;
        }
    }

    public class FlexoConfigItem
    {
        public string FlexoItemName;

        public string FlexoServiceName;

        public string FlexoScriptName;

        public string MessageType;

        public bool ArticlesEnabled;

        [XmlArray("QuickStartArticles")]
        [XmlArrayItem("Article", IsNullable = false)]
        public FlexoQuickStartArticles[] FlexoQuickStartArticles;

        [XmlArrayItem("Parameter", IsNullable = false)]
        [XmlArray("Parameters")]
        public FlexoParameter[] FlexoParameters;
    }

    public class FlexoArticles
    {
        public string ArticleName;

        public string ArticleNumber;

        public string UnitPrice;
    }

    public class FlexoQuickStartArticles
    {
        public string ArticleName;

        public string ArticleNumber;

        public string UnitPrice;

        public string Quantity;
    }


    public class FlexoParameter
    {
        public string Key;
        public string Value;
    }
}
