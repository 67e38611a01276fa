namespace SelsaRen.Common.Activation
{
    /// <summary>
    /// The activation state of SelsaRen Diff. No licence is stored on this machine and none is
    /// made here, so the product runs unactivated: it is not the Pro edition.
    /// </summary>
    public class Diff2013ActivationManager
    {
        public Diff2013ActivationManager(string productName)
        {
            ProductName = productName;
        }

        public string ProductName { get; private set; }

        /// <summary>Whether a licence activates the product; there is none.</summary>
        public bool IsActivated
        {
            get { return false; }
        }

        /// <summary>The Pro edition needs an activated licence.</summary>
        public bool IsPro
        {
            get { return IsActivated; }
        }
    }
}
