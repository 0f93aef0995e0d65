// Stand-in for the Iocomp plot library's event delegates (Iocomp.Delegates).
namespace Iocomp.Delegates
{
    public delegate void PropertyChangeEventHandler(object sender, Iocomp.Classes.PropertyChangedEventArgs e);

    public delegate void PlotDataViewZoomBoxEventHandler(object sender, Iocomp.Classes.PlotDataViewZoomBoxEventArgs e);
}
