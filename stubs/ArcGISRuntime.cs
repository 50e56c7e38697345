// Stand-in for Esri's ArcGIS Runtime SDK for .NET 10.2, which no registry serves:
// only the members src/ calls. Points are projected and extents computed; nothing is drawn.
[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.esri.com/arcgis/runtime/2013", "Esri.ArcGISRuntime.Controls")]

namespace Esri.ArcGISRuntime {
  public static class ArcGISRuntimeEnvironment {
    // The stand-in has nothing to initialise.
    public static void Initialize() {
    }
  }
}

namespace Esri.ArcGISRuntime.Geometry {
  using System;

  public class SpatialReference {
    public SpatialReference(int wkid) {
      Wkid = wkid;
    }

    public int Wkid { get; }
  }

  public static class SpatialReferences {
    public static SpatialReference Wgs84 { get; } = new SpatialReference(4326);
    public static SpatialReference WebMercator { get; } = new SpatialReference(3857);
  }

  public abstract class Geometry {
    public SpatialReference SpatialReference { get; protected set; }
  }

  public class MapPoint : Geometry {
    public MapPoint(double x, double y, SpatialReference spatialReference) {
      X = x;
      Y = y;
      SpatialReference = spatialReference;
    }

    public double X { get; }
    public double Y { get; }
  }

  public class Envelope : Geometry {
    private readonly MapPoint min, max;

    public Envelope(MapPoint corner1, MapPoint corner2) {
      SpatialReference = corner1.SpatialReference;
      min = new MapPoint(Math.Min(corner1.X, corner2.X), Math.Min(corner1.Y, corner2.Y), SpatialReference);
      max = new MapPoint(Math.Max(corner1.X, corner2.X), Math.Max(corner1.Y, corner2.Y), SpatialReference);
    }

    public Envelope Union(MapPoint point) {
      return new Envelope(
        new MapPoint(Math.Min(min.X, point.X), Math.Min(min.Y, point.Y), SpatialReference),
        new MapPoint(Math.Max(max.X, point.X), Math.Max(max.Y, point.Y), SpatialReference));
    }
  }

  public static class GeometryEngine {
    private const double EarthRadius = 6378137;

    // Projects a WGS84 point to Web Mercator, the only projection the stand-in knows.
    public static Geometry Project(Geometry geometry, SpatialReference outputSpatialReference) {
      // The cast and the formula accept only a MapPoint in WGS84 degrees, and the requested
      // spatial reference is used only to tag the result, so any other geometry type throws
      // InvalidCastException, unlike ArcGIS Runtime, which projects any geometry between spatial
      // references.
      var point = (MapPoint)geometry;
      double lon = point.X * Math.PI / 180, lat = point.Y * Math.PI / 180;
      return new MapPoint(EarthRadius * lon, EarthRadius * Math.Log(Math.Tan(Math.PI / 4 + lat / 2)), outputSpatialReference);
    }
  }
}

namespace Esri.ArcGISRuntime.Layers {
  using System.Collections.Generic;
  using System.Collections.ObjectModel;

  using Esri.ArcGISRuntime.Geometry;
  using Esri.ArcGISRuntime.Symbology;

  public class Layer {
    public string ID { get; set; }
  }

  public class Graphic {
    public Graphic(Geometry geometry) {
      Geometry = geometry;
    }

    public Geometry Geometry { get; set; }
    public IDictionary<string, object> Attributes { get; } = new Dictionary<string, object>();
  }

  public class GraphicsLayer : Layer {
    public Collection<Graphic> Graphics { get; } = new Collection<Graphic>();
    public Renderer Renderer { get; set; }
    public Labeling Labeling { get; } = new Labeling();
  }

  public class Labeling {
    public bool IsEnabled { get; set; }
    public Collection<AttributeLabelClass> LabelClasses { get; } = new Collection<AttributeLabelClass>();
  }

  public enum LabelPosition { FixedPositionWithOverlaps }
  public enum DuplicateLabels { PreserveDuplicates }
  public enum LabelPlacement { PointCenterCenter }

  public class AttributeLabelClass {
    public LabelPosition LabelPosition { get; set; }
    public DuplicateLabels DuplicateLabels { get; set; }
    public LabelPlacement LabelPlacement { get; set; }
    public string TextExpression { get; set; }
    public TextSymbol Symbol { get; set; }
  }
}

namespace Esri.ArcGISRuntime.Symbology {
  using System.Windows.Media;

  public abstract class Symbol {
    public Color Color { get; set; }
  }

  public abstract class Renderer {
  }

  public class SimpleRenderer : Renderer {
    public Symbol Symbol { get; set; }
  }

  public enum SimpleMarkerStyle { Circle }

  public class SimpleMarkerSymbol : Symbol {
    public SimpleMarkerStyle Style { get; set; }
    public double Size { get; set; }
  }

  public class TextSymbol : Symbol {
    public SymbolFont Font { get; set; }
  }

  public class SymbolFont {
    public string FontFamily { get; set; }
    public double FontSize { get; set; }
  }
}

namespace Esri.ArcGISRuntime.Controls {
  using System;
  using System.Collections.ObjectModel;
  using System.Collections.Specialized;
  using System.Windows.Controls;
  using System.Windows.Markup;

  using Esri.ArcGISRuntime.Geometry;
  using Esri.ArcGISRuntime.Layers;

  public class Map {
    public ObservableCollection<Layer> Layers { get; } = new ObservableCollection<Layer>();
  }

  [ContentProperty("Map")]
  public class MapView : Control {
    private Map map;

    public event EventHandler<LayerLoadedEventArgs> LayerLoaded;

    // Every layer added to the map loads at once: a graphics layer needs nothing fetched.
    public Map Map {
      get { return map; }
      set {
        map = value;
        map.Layers.CollectionChanged += OnLayersChanged;
      }
    }

    public Envelope Extent { get; private set; }

    public void SetView(Envelope extent) {
      // Extent becomes exactly the given envelope in this stub, whereas the real map view fits the
      // requested area to its own size, so there Extent can differ from the envelope passed.
      Extent = extent;
    }

    private void OnLayersChanged(object sender, NotifyCollectionChangedEventArgs e) {
      if (e.Action != NotifyCollectionChangedAction.Add) {
        return;
      }
      foreach (Layer layer in e.NewItems) {
        LayerLoaded?.Invoke(this, new LayerLoadedEventArgs(layer));
      }
    }
  }

  public class LayerLoadedEventArgs : EventArgs {
    public LayerLoadedEventArgs(Layer layer) {
      Layer = layer;
    }

    public Layer Layer { get; }
    /// <summary>
    /// Never assigned, so it is always null in this stub; in ArcGIS Runtime it holds the error when
    /// a layer fails to load.
    /// </summary>
    public Exception LoadError { get; }
  }
}
