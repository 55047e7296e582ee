/*
 * Records one card payment attempt: the card's last four digits, holder name, amount and currency,
 * whether it succeeded, a free-text note and optional customer and user Guids, with MainUser as
 * its navigation.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class CCPaymentHistory
    {
        public int Id { get; set; }
        public System.DateTime Timestamp { get; set; }
        public string LastFour { get; set; }
        public double Amount { get; set; }
        public bool Success { get; set; }
        public Nullable<System.Guid> CustomerId { get; set; }
        public Nullable<System.Guid> UserID { get; set; }
        public string Currency { get; set; }
        public string CardHolderName { get; set; }
        public string Note { get; set; }
    
        public virtual MainUser MainUser { get; set; }
    }
}
