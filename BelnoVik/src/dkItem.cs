/*
 * Describes an item on an invoice line: descriptive strings, identifiers, an origin country, and a
 * classified tax category split into an id, a percent and a scheme id. Two optional lists,
 * additional properties and item instances, start null. Their count getters return 0 for null and
 * their indexed getters return null for any index outside the list, so a caller can loop from 0 to
 * the count. All other getters return their fields unchanged.
 */
using System.Collections.Generic;

namespace BelnoVik
{
    public class dkItem : IdkItem
    {
        public string ItemDescription;
        public string ItemName;
        public string BuyersItemId;
        public string SellersItemId;
        public string StandardItemId;
        public string OriginCountry;
        public string ClassifiedTaxCatId;
        /// <summary>
        /// A plain double that defaults to 0, so through GetClassifiedTaxCatPercent an unset
        /// percent cannot be told apart from an actual zero.
        /// </summary>
        public double ClassifiedTaxCatPercent;
        public string ClassifiedTaxCatSchemeId;
        public List<IdkAdditionalItemProperty> AdditionalItemProperties = null;
        public List<IdkItemInstance> ItemInstances = null;

        public string GetDescription()
        {
            return ItemDescription;
        }

        public string GetName()
        {
            return ItemName;
        }

        public string GetBuyersItemId()
        {
            return BuyersItemId;
        }

        public string GetSellersItemId()
        {
            return SellersItemId;
        }

        public string GetStandardItemId()
        {
            return StandardItemId;
        }

        public string GetOriginCountry()
        {
            return OriginCountry;
        }

        public string GetClassifiedTaxCatId()
        {
            return ClassifiedTaxCatId;
        }

        public double GetClassifiedTaxCatPercent()
        {
            return ClassifiedTaxCatPercent;
        }

        public string GetClassifiedTaxCatSchemeId()
        {
            return ClassifiedTaxCatSchemeId;
        }

        /// <summary>
        /// Uses the list's own Count; a null list means no properties and yields 0.
        /// </summary>
        public int GetAdditionalItemPropCount()
        {
            if (AdditionalItemProperties != null)
                return AdditionalItemProperties.Count;
            else
                return 0;
        }

        /// <summary>
        /// Guards both ends: with three properties, index 2 returns the last one, while 3 or -1
        /// return null.
        /// </summary>
        public IdkAdditionalItemProperty GetAdditionalItemPropertyAt(int index)
        {
            if ((AdditionalItemProperties != null) && (index >= 0))
            {
                if (AdditionalItemProperties.Count > index)
                    return AdditionalItemProperties[index];
            }

            return null;
        }

        public int GetItemInstanceCount()
        {
            if (ItemInstances != null)
                return ItemInstances.Count;
            else
                return 0;
        }

        /// <summary>
        /// Applies the same bounds rule as GetAdditionalItemPropertyAt, here to ItemInstances.
        /// </summary>
        public IdkItemInstance GetItemInstanceAt(int index)
        {
            if ((ItemInstances != null) && (index >= 0))
            {
                if (ItemInstances.Count > index)
                    return ItemInstances[index];
            }

            return null;
        }
    }       //dkItem
}
