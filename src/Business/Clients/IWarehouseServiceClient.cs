/*
 * Contract for fetching a user's permissions from the warehouse service.
 */
using Now.Business.WarehouseService;

namespace Now.Business.Clients
{
    public interface IWarehouseServiceClient
    {
        GetUserPermissionsResult GetUserPermissions(GetUserPermissionsParameters parameters);
    }
}
