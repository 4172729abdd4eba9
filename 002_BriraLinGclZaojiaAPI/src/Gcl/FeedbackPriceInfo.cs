/*
 * Holds one price as a double, tagged with a Guid and a FeedbackPriceType; the constructor fills
 * all three through the public setters, and each stays settable afterwards.
 */
using System;

namespace BriraLin.GclZaojiaAPI.Gcl
{
    public class FeedbackPriceInfo
    {
        Guid id;
        double price;
        FeedbackPriceType priceType;

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// No range check is made, so negative, zero or NaN prices are stored as given.
        /// </summary>
        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        public FeedbackPriceType PriceType
        {
            get { return priceType; }
            set { priceType = value; }
        }

        public FeedbackPriceInfo(Guid id, double price, FeedbackPriceType type)
        {
            this.Id = id;
            this.Price = price;
            this.PriceType = type;
        }
    }
}
