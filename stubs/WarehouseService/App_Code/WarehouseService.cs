// Stand-in for the warehouse SOAP service: answers GetUserPermissions from App_Data/Users.txt.
using System;
using System.IO;
using System.Linq;
using System.Web.Hosting;
using System.Web.Services;

[WebService(Namespace = "http://ws.shop.example/")]
public class WarehouseService : WebService
{
    /// <summary>
    /// Each line of App_Data/Users.txt is a user name followed by its permission numbers;
    /// an unknown user gets none.
    /// </summary>
    [WebMethod]
    public GetUserPermissionsResult GetUserPermissions(GetUserPermissionsParameters parameters)
    {
        var user = File.ReadAllLines(HostingEnvironment.MapPath("~/App_Data/Users.txt"))
            .Select(line => line.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries))
            .FirstOrDefault(parts => parts.Length > 0 && parts[0] == parameters.UserName);
        return new GetUserPermissionsResult { Permissions = user == null ? new int[0] : user.Skip(1).Select(int.Parse).ToArray() };
    }
}

public class GetUserPermissionsParameters
{
    public string UserName;
}

public class GetUserPermissionsResult
{
    public int[] Permissions;
}
