/*
 * Starts the ArcGIS Runtime at application startup and shuts the app down with a message if that
 * fails. When the map view loads, it builds a graphics layer of ten orange circle markers stacked
 * north of a fixed WGS84 point. Each marker is labelled with its index, and the view zooms to fit
 * all ten.
 */
namespace LabelProblems {
  using System.Diagnostics;
  using System.Windows;

  using Esri.ArcGISRuntime.Controls;
  using Esri.ArcGISRuntime.Geometry;
  using Esri.ArcGISRuntime.Layers;
  using Esri.ArcGISRuntime.Symbology;

  using System.Windows.Media;

  /// <summary>
  /// Interaction logic for App.xaml
  /// </summary>
  public partial class App : Application {
    /// <summary>
    /// The runtime must be initialized before any map control is used, so a failure shows the
    /// exception text and ends the app.
    /// </summary>
    private void Application_Startup(object sender, StartupEventArgs e) {
      try {
        // Configure the ArcGIS Runtime environment.             
        Esri.ArcGISRuntime.ArcGISRuntimeEnvironment.Initialize();
      }
      catch (System.Exception ex) {
        MessageBox.Show(ex.ToString(), "ArcGIS Runtime initialization failed.");
        Shutdown();
      }
    }
  }

  /// <summary>
  /// Interaction logic for MainWindow.xaml
  /// </summary>
  public partial class MainWindow : Window {
    public MainWindow() {
      InitializeComponent();
    }

    private void MyMapView_LayerLoaded(object sender, LayerLoadedEventArgs e) {
      if (e.LoadError != null) {
        // Something went wrong while loading one of the mapview layers.
        Debug.WriteLine(string.Format("Error while loading layer : {0} - {1}", e.Layer.ID, e.LoadError.Message));
      }
    }

    private void MyMapView_Loaded(object sender, RoutedEventArgs e) {
      var oGraphicsLayer = new GraphicsLayer();
      // Projecting to Web Mercator puts the coordinates in metres, so the offsets added below are
      // metre distances.
      var oCenter = GeometryEngine.Project(new MapPoint(25, 61, SpatialReferences.Wgs84), SpatialReferences.WebMercator) as MapPoint;
      // The envelope starts with zero size at the centre and grows as each point is unioned in.
      Envelope oExtent = new Envelope(oCenter, oCenter);

      for (int i = 0; i < 10; i++) {
        // Each point lies 50000 metres further north than the last, so i = 9 sits 450000 metres
        // above the centre.
        MapPoint point = new MapPoint(oCenter.X, oCenter.Y + i * 50000, SpatialReferences.WebMercator);
        var oNewGraphic = new Graphic(point);

        //add field with the label value
        oNewGraphic.Attributes["label"] = i;

        //Add graphics to the graphics layer
        oGraphicsLayer.Graphics.Add(oNewGraphic);
        // Union returns a new envelope, so the result must be assigned back.
        oExtent = oExtent.Union(point);
      }

      oGraphicsLayer.Renderer = new SimpleRenderer {
        Symbol = new SimpleMarkerSymbol {
          Color = Color.FromRgb(230, 115, 0),
          Style = SimpleMarkerStyle.Circle,
          Size = 14
        }
      };

      oGraphicsLayer.Labeling.IsEnabled = true;
      // Centring the label on the marker and allowing overlaps and duplicates keeps every label
      // drawn even when labels collide.
      var oTopLabel = new AttributeLabelClass {
        LabelPosition = LabelPosition.FixedPositionWithOverlaps,
        DuplicateLabels = DuplicateLabels.PreserveDuplicates,
        LabelPlacement = LabelPlacement.PointCenterCenter,
        TextExpression = "[label]",
        Symbol = new TextSymbol() {
          Color = Colors.Black,
          Font = new SymbolFont() {
            FontFamily = "Arial",
            FontSize = 14
          }
        }
      };

      oGraphicsLayer.Labeling.LabelClasses.Add(oTopLabel);
      //Add graphics layer to the mapview
      MyMapView.Map.Layers.Add(oGraphicsLayer);
      // The extent spans all ten points, so the view shows every marker.
      MyMapView.SetView(oExtent);
    }
  }
}
