/*
 * Report group descriptors: each class overrides the base's Order and GroupName with a fixed
 * number and a localized name. Orders range from 5 for grpDriverCalendary to 90 for grpExport.
 * Three pairs share a value: 10, 20 and 25 each appear twice. Both getters run on every access,
 * and this code caches nothing.
 */
namespace lornerex.Welmerio.Reports;

/// <summary>
/// Shares Order 10 with grpKontrolaRidice, so the number alone doesn't separate the two.
/// </summary>
public class grpDriver : milaBexReportGroupInfo
{
  public override int Order { get { return 10; } }
  public override string GroupName { get { return (string)REPLNG.GRP_Driver; } }
}

public class grpDriverDigi : milaBexReportGroupInfo
{
  public override int Order { get { return 40; } }
  public override string GroupName { get { return (string)REPLNG.GRP_Driver_Digi; } }
}

public class grpDrivers : milaBexReportGroupInfo
{
  public override int Order { get { return 15; } }
  public override string GroupName { get { return (string)REPLNG.GRP_Drivers; } }
}

/// <summary>
/// Shares Order 20 with grpOther.
/// </summary>
public class grpErr : milaBexReportGroupInfo
{
  public override int Order { get { return 20; } }
  public override string GroupName { get { return (string)REPLNG.GRP_Err; } }
}

/// <summary>
/// Shares Order 25 with grpCard.
/// </summary>
public class grpCar : milaBexReportGroupInfo
{
  public override int Order { get { return 25; } }
  public override string GroupName { get { return (string)REPLNG.GRP_Car; } }
}
/// <summary>
/// 26 places it directly after grpCar's 25 in numeric order.
/// </summary>
public class grpCars : milaBexReportGroupInfo
{
  public override int Order { get { return 26; } }
  public override string GroupName { get { return (string)REPLNG.GRP_Cars; } }
}

public class grpCarDigi : milaBexReportGroupInfo
{
  public override int Order { get { return 45; } }
  public override string GroupName { get { return (string)REPLNG.GRP_Car_Digi; } }
}

public class grpMass : milaBexReportGroupInfo
{
  public override int Order { get { return 30; } }
  public override string GroupName { get { return (string)REPLNG.GRP_Mass; } }
}

public class grpSummary : milaBexReportGroupInfo
{
  public override int Order { get { return 35; } }
  public override string GroupName { get { return (string)REPLNG.GRP_Summary; } }
}

/// <summary>
/// 5 is the smallest Order among these groups.
/// </summary>
public class grpDriverCalendary : milaBexReportGroupInfo
{
  public override int Order { get { return 5; } }
  public override string GroupName { get { return (string)REPLNG.GRP_Driver_calendar; } }
}

public class grpExtra : milaBexReportGroupInfo
{
  public override int Order { get { return 80; } }
  public override string GroupName { get { return (string)REPLNG.GRP_Extra; } }
}

/// <summary>
/// 90 is the largest Order among these groups.
/// </summary>
public class grpExport : milaBexReportGroupInfo
{
  public override int Order { get { return 90; } }
  public override string GroupName { get { return (string)REPLNG.GRP_Exportdat; } }
}

/// <summary>
/// Same Order as grpDriver.
/// </summary>
public class grpKontrolaRidice : milaBexReportGroupInfo
{
  public override int Order { get { return 10; } }
  public override string GroupName { get { return (string)REPLNG.grpkontrolaridice; } }
}

/// <summary>
/// Same Order as grpErr.
/// </summary>
public class grpOther : milaBexReportGroupInfo
{
  public override int Order { get { return 20; } }
  public override string GroupName { get { return (string)REPLNG.grpOstatni; } }
}

/// <summary>
/// Same Order as grpCar.
/// </summary>
public class grpCard : milaBexReportGroupInfo
{
  public override int Order { get { return 25; } }
  public override string GroupName { get { return (string)REPLNG.grpCard; } }
}
