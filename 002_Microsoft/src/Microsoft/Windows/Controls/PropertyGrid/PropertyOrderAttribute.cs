/*
 * An attribute that carries one integer order value.
 */
namespace Microsoft.Windows.Controls.PropertyGrid
{
    internal class PropertyOrderAttribute : System.Attribute
    {
        /// <summary>
        /// Set only as a named argument, e.g. Order = 2.
        /// </summary>
        public int Order;
    }
}
