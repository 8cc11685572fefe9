/*
 * Supplies the PayPal live setting and the full API endpoint URLs for creating and executing
 * payments.
 */
namespace Resume.Core.Services
{
    public interface IPayPalService
    {
        bool PayPalIsLive { get; }

        string CreatePaymentUrlPartial { get; }
        string ExecuteUrlPartial { get; }
    }

    public class PayPalService : IPayPalService
    {
        public bool PayPalIsLive { get; } = false;
        /// <summary>
        /// Both flags are fixed at false with no setter. The endpoints therefore always point at
        /// the hosted API, and PayPalIsLive always reports false.
        /// </summary>
        private bool UseLocalServer { get; } = false;

        /// <summary>
        /// Joins the chosen base address, the /api prefix and the action path.
        /// </summary>
        public string CreatePaymentUrlPartial
        {
            get
            {
                var url = "/PayPal/CreatePayment";
                if (UseLocalServer)
                    return "http://localhost:65094/api" + url;

                return "https://api.example/api" + url;
            }
        }
        public string ExecuteUrlPartial
        {
            get
            {
                var url = "/PayPal/executePayment";
                if (UseLocalServer)
                    return "http://localhost:65094/api" + url;

                return "https://api.example/api" + url;

            }
        }
    }
}
