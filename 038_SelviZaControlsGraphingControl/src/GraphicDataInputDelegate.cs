/*
 * Signature for handlers that receive a point set through GraphicDataEventArgs.
 */
namespace SelviZa.Controls.GraphingControl
{
    public delegate void GraphicDataInputDelagate(object sender, GraphicDataEventArgs e);
}
