using System;
using System.Text;

namespace lornerex.Location
{
  /// <summary>
  /// Structure to represent any point on planet earth (spheroid) with reference to WGS84
  /// </summary>
  public struct bbCoordinates
  {
    /// <summary>
    /// Meters in one statute mile (USE THIS AS "METERS" CONSTANT)
    /// </summary>
    public const double UNIT_Meters = 1609.344;

    /// <summary>
    /// Earth's radius in kilometers
    /// </summary>
    public const double EARTH_RADIUS_KM = 6378.137;

    /// <summary>
    /// PI (Ludolf number)
    /// </summary>
    public const double PI = 3.14159265358979323846264338327950288419716939937510;

    /// <summary>
    /// Invalid coordinates
    /// </summary>
    public const float INVALID_VALUE = 999.0f;

    /// <summary>
    /// Gets invalid coordinates instance
    /// </summary>
    public static bbCoordinates INVALID
    {
      get
      {
        // The 999 longitude and latitude are not what marks this instance invalid; the 999
        // accuracy is.
        return new bbCoordinates { Longitude = 999, Latitude = 999, Accuracy = INVALID_VALUE };
      }
    }

    /// <summary>
    /// Gets true if the coordinates are valid
    /// </summary>
    public bool IsValid
    {
      get
      {
        // Only NaN and accuracy are checked. Use IsValidCoord to test the degree ranges. An
        // accuracy of 999 or more counts as invalid.
        return !double.IsNaN(Longitude) && !double.IsNaN(Latitude) && !double.IsNaN(Accuracy) && Accuracy < INVALID_VALUE;
      }
    }

    /// <summary>
    /// Accuracy (meters of the radius) of the location
    /// </summary>
    public float Accuracy;

    /// <summary>
    /// The longitude (in decimal degrees)
    /// </summary>
    public double Longitude;

    /// <summary>
    /// The latitude (in decimal degrees)
    /// </summary>
    public double Latitude;

    /// <summary>
    /// Creates a new instance of <c>bbCoordinates</c>
    /// </summary>
    public bbCoordinates(double longitude, double latitude, float accuracy = 0)
    {
      // The parameter order is longitude first, then latitude.
      Latitude = latitude;
      Longitude = longitude;
      Accuracy = accuracy;
    }

    /// <summary>
    /// Gets distance between two points in meters
    /// </summary>
    public double DistanceTo(bbCoordinates targetCoordinates)
    {      
      return Distance(Longitude, Latitude, targetCoordinates.Longitude, targetCoordinates.Latitude);
    }

    /// <summary>
    /// Gets distance between points in meters
    /// </summary>
    public double DistanceTo(double lon, double lat)
    {     
      return Distance(Longitude, Latitude, lon, lat);
    }

    /// <summary>
    /// Gets new position which is departed by some distance (in meters) towards desired bearing
    /// </summary>
    public void Move(double bearing, double meters)
    {
      // bearing in radians
      var br = Calc.bbMath.degrees_TO_radians(bearing);

      // distance (in radians)
      double brng = meters / 1000 / EARTH_RADIUS_KM;
      // Here brng is the angular distance, not a bearing. For example 1000 m / 1000 / 6378.137
      // gives 0.0001568 rad.
      double sinbrng = Math.Sin(brng);
      double cosbrng = Math.Cos(brng);

      // angles
      double lat1 = Calc.bbMath.degrees_TO_radians(Latitude);
      double lon1 = Calc.bbMath.degrees_TO_radians(Longitude);

      // goto destination coords

      var coslat = Math.Cos(lat1);
      var sinlat = Math.Sin(lat1);

      // This is the spherical destination formula. Accuracy is left as it was.
      var lat2 = Math.Asin(sinlat * cosbrng + coslat * sinbrng * Math.Cos(br));
      // The longitude is not wrapped, so a move across the antimeridian can leave it outside
      // -180..180.
      var lon2 = lon1 + Math.Atan2(Math.Sin(br) * sinbrng * coslat,
                                         cosbrng - sinlat * Math.Sin(lat2));      

      // calculate
      Longitude = Calc.bbMath.radians_TO_degrees(lon2);
      // This mutates the struct, so calling it on a copy, such as a property value, leaves the
      // original unchanged.
      Latitude = Calc.bbMath.radians_TO_degrees(lat2);
    }

    /// <summary>
    /// Moves coordinates of the scale of appx. 10m in some location
    /// </summary>
    /// <param name="metersEast">Meters to go towards east (use negative numbers to go towards west)</param>
    /// <param name="metersNorth">Meters to go towards north (use negative numbers to go towards south)</param>
    public void MoveMeters(float metersEast, float metersNorth)
    {
      // The flat approximation keeps error small only over short offsets. Accuracy is kept.
      var moved = bbCoordinates.FromLocalPlane(this, metersEast, metersNorth);
      Longitude = moved.Longitude;
      Latitude = moved.Latitude;
    }

    /// <summary>
    /// Gets bearing from current to target coordinates
    /// </summary>
    public double BearingTo(bbCoordinates target)
    {
      return Bearing(this, target);
    }

    /// <summary>
    /// Converts conrdinates to local plane in meters with reference to specified center
    /// </summary>
    /// <param name="center">Center of reference</param>
    public static lornerex.Calc.bbPointVect2D ToLocalPlane(bbCoordinates center, double longitude, double latitude)
    {      
      // get Meter values forc current position, for X is important latitude and for Y longitude
      var deltaX = MeterInDegreesLongitude(center.Latitude);
      // Both deltas are degrees per meter, so dividing a degree difference by them gives meters.
      // At the equator, 0.001° of longitude comes to about 111.3 m.
      var deltaY = MeterInDegreesLatitude();
      // calculate from meter values (repair roundings)
      var x = (longitude - center.Longitude) / deltaX;
      var y = (latitude - center.Latitude) / deltaY;
      // The float cast keeps about 7 significant digits, which is enough for local offsets but not
      // for large spans.
      return new lornerex.Calc.bbPointVect2D((float)x, (float)y);
    }

    /// <summary>
    /// Gets coordinates from local plane in meters with reference to specified center
    /// </summary>
    /// <param name="center">Center of reference</param>
    public static bbCoordinates FromLocalPlane(bbCoordinates center, float xm, float ym)
    {
      // get Meter values forc current position, for X is important latitude and for Y longitude
      var deltaX = MeterInDegreesLongitude(center.Latitude);
      var deltaY = MeterInDegreesLatitude();
      // calculate from meter values (repair roundings)
      var lon = xm * deltaX + center.Longitude;
      var lat = ym * deltaY + center.Latitude;
      return new bbCoordinates(lon, lat, 0);
    }

    /// <summary>
    /// Returns string value of this coordinates
    /// </summary>
    public override string ToString()
    {
      return bbLANG.str0016_COORDIN_ + Longitude.ToString(bbLANG.str0010_NumberFormat6) + "°, " + Latitude.ToString(bbLANG.str0010_NumberFormat6) + "°, " + bbLANG.str0007_ACCURACY_ + " " + Accuracy.ToString(bbLANG.str0110_NumberFormat12);
    }

    // STATIC/HELPER

    /// <summary>
    /// Returns true if decimal degrees of longitude and latitude specifies valid 2d location
    /// </summary>
    public static bool IsValidCoord(double lon, double lat)
    {
      // The bounds are inclusive, and NaN fails every comparison, so it is rejected.
      if (lon >= -180 && lon <= 180 && lat >= -90 && lat <= 90) return true;
      return false;
    }

    /// <summary>
    /// Returns true if coordinates specified valid 2d location
    /// </summary>
    public static bool IsValidCoord(bbCoordinates c)
    {
      return IsValidCoord(c.Longitude, c.Latitude);
    }

    /// <summary>
    /// Calculates bearing (in DEC decrees) between nodes
    /// </summary>
    public static double Bearing(bbCoordinates pt1, bbCoordinates pt2)
    {
      var y = Math.Cos(Calc.bbMath.degrees_TO_radians(pt1.Latitude)) * Math.Sin(Calc.bbMath.degrees_TO_radians(pt2.Latitude)) - Math.Sin(Calc.bbMath.degrees_TO_radians(pt1.Latitude)) * Math.Cos(Calc.bbMath.degrees_TO_radians(pt2.Latitude)) * Math.Cos(Calc.bbMath.degrees_TO_radians(pt2.Longitude - pt1.Longitude));
      var x = Math.Atan2(Math.Sin(Calc.bbMath.degrees_TO_radians(pt2.Longitude - pt1.Longitude)) * Math.Cos(Calc.bbMath.degrees_TO_radians(pt2.Latitude)), y);
      // Atan2 returns a value in -π..π before it goes through AlignRadians.
      return Calc.bbMath.radians_TO_degrees(Calc.bbMath.AlignRadians(x));
    }

    /// <summary>
    /// Calculates actual distance between nodes in METERS
    /// </summary>
    public static double Distance(double lon1, double lat1, double lon2, double lat2)
    {
      double theta, dist;

      var radla1 = PI * lat1 / 180;
      var radlc1 = PI * lat2 / 180;
      theta = lon1 - lon2;

      var radtheta = PI * theta / 180;

      dist = Math.Sin(radla1) * Math.Sin(radlc1) + Math.Cos(radla1) * Math.Cos(radlc1) * Math.Cos(radtheta);
      // Rounding can push the cosine just outside -1..1, where Acos would return NaN. For
      // identical points this clamps it to an exact 0 distance.
      if (dist < -1) dist = -1;
      if (dist > 1) dist = 1;
      
      dist = Math.Acos(dist);
      dist = dist * 180 / PI;
      // Degrees of arc times 60 give nautical miles, and times 1.1515 give statute miles. One
      // degree comes to 69.09 mi, which is about 111,190 m after the next line.
      dist = dist * 60 * 1.1515;
      dist = dist * UNIT_Meters;
      return dist;
    }

    /// <summary>
    /// Calculates number of meters in one DEC degree of latitude (deg/m)
    /// </summary>
    public static double MeterInDegreesLatitude()
    {
      double p = 2 * PI * EARTH_RADIUS_KM * 1000;
      // Returns degrees per meter: 360 / 40,075,017 m ≈ 8.98e-6.
      return 360 / p;
    }

    /// <summary>
    /// Calculates number of meters in one DEC degree of longitude for
    /// specified latitude (deg/m)
    /// </summary>
    public static double MeterInDegreesLongitude(double forLatitude)
    {
      // sin(90° − |lat|) equals cos(lat). At 60° the value doubles to about 1.80e-5. At ±90° the
      // radius is 0 and the result is positive infinity.
      double p = Math.Sin(Calc.bbMath.degrees_TO_radians(90d - Math.Abs(forLatitude))) * EARTH_RADIUS_KM * 1000;
      double r = 2 * PI * p;
      return 360 / r;
    }
  }

  /// <summary>
  /// Value with accuuracy
  /// </summary>
  public struct bbAccuracyValue
  {
    /// <summary>
    /// User as accuracy for invalid value - it means the reported value is not valid
    /// </summary>
    public const float INVALID_VALUE = System.Single.NaN;

    /// <summary>
    /// Gets invalid accuracy value
    /// </summary>
    public static bbAccuracyValue INVALID
    {
      get
      {
        return new bbAccuracyValue { Value = 0f, Accuracy = float.NaN };
      }
    }

    /// <summary>
    /// Gets true if specified value is valid
    /// </summary>
    public bool IsValid
    {
      get
      {
        // Validity depends on Accuracy alone, so a default instance, with accuracy 0, is valid.
        return !float.IsNaN(Accuracy);
      }
    }

    /// <summary>
    /// The value itself
    /// </summary>
    public float Value;

    /// <summary>
    /// Accuracy of the value (probability lenght)
    /// </summary>
    public float Accuracy;

    /// <summary>
    /// Creates a new instance of <c>bbAccuracyValue</c>
    /// </summary>
    public bbAccuracyValue(float value, float accuracy = 0)
    {
      Value = value;
      Accuracy = accuracy;
    }

    /// <summary>
    /// Returns string represntation of this instance
    /// </summary>
    public override string ToString()
    {
      return Value.ToString(bbLANG.str0111_NumberFormat8) + " (" + Accuracy.ToString(bbLANG.str0110_NumberFormat12);
    }
  }

  /// <summary>
  /// Structure to store location data from GPS sensor
  /// </summary>
  public struct bbLocation
  {
    /// <summary>
    /// Gets instance of invalid value
    /// </summary>
    public static bbLocation INVALID
    {
      get
      {
        // Time is taken on every read, so two INVALID instances differ in Time.
        return new bbLocation { Coordinates = bbCoordinates.INVALID, Time = DateTime.UtcNow, Source = bbLANG.Error0160_NO_LOCATION_SOURCE, Altitude = bbAccuracyValue.INVALID, Bearing = bbAccuracyValue.INVALID, Speed = bbAccuracyValue.INVALID };   
      }
    }

    /// <summary>
    /// Position on planet earth
    /// </summary>
    public bbCoordinates Coordinates;

    /// <summary>
    /// Source of this position
    /// </summary>
    public string Source;

    /// <summary>
    /// Time when the location was acquired
    /// </summary>
    public DateTime Time;

    /// <summary>
    /// Altitude (in meters and accuracy)
    /// </summary>
    public bbAccuracyValue Altitude;

    /// <summary>
    /// Bearing/speed/altitude
    /// </summary>
    public bbAccuracyValue Bearing, Speed;


    /// <summary>
    /// Retuns string representation of this structure
    /// </summary>
    public override string ToString()
    {      
      var s = new StringBuilder();
      // A Time with unspecified kind is treated as UTC by ToLocalTime.
      s.Append(Time.ToLocalTime().ToString(bbLANG.str0008_TIME_));
      if (Source != null) s.Append(" / " + Source);
      if (this.Coordinates.IsValid) s.Append($" / {this.Coordinates}");
      if (this.Altitude.IsValid) s.Append($" / {bbLANG.str0009_ALTITUDE_}{this.Altitude}");
      if (this.Bearing.IsValid) s.Append($" / {bbLANG.str0014_BEARING_}{this.Bearing}");
      if (this.Speed.IsValid) s.Append($" / {bbLANG.str0015_SPEED_}{this.Speed}");
      return s.ToString();
    }
  }


  public struct bbOrientation
  {
    public static bbOrientation Lost
    {
      get
      {
        // Lost is the first enum member, so default(bbOrientation) equals Lost.
        return new bbOrientation { Accuracy = enAccuracy.Lost, Heading = 0, Yaw = 0, Pitch = 0, Roll = 0 };
      }
    }

    public enum enAccuracy
    {
      Lost,
      Low,
      Medium,
      High
    };

    public enAccuracy Accuracy;
    public float Heading;
		public float Yaw;
		public float Pitch;
		public float Roll;
	}
}
