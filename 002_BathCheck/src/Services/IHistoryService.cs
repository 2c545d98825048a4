/*
 * Saved history entries: adding takes a product list and a name, removal takes an integer id, and
 * both report success.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BathCheck.Models;

namespace BathCheck.Services
{
    public interface IHistoryService
    {
        Task<bool> AddHistory(List<Product> products, string name);

        Task<bool> RemoveHistory(int id);

        Task<List<History>> GetHistory();
    }
}
