// Stand-in for the client of the licensing service, which is not here. The service refuses
// every activation, so a licence is never activated and never valid.
namespace Licensing
{
    public class License
    {
        public License(string product)
        {
            Product = product;
        }

        public string Product { get; private set; }

        public bool WasActivated()
        {
            return false;
        }

        public bool IsValid()
        {
            return false;
        }

        /// <summary>Asks the licensing service to activate; returns its answer.</summary>
        public string Activate()
        {
            return string.Format("The licensing service refused to activate the {0} licence.", Product);
        }
    }
}
