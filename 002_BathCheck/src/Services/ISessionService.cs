/*
 * Settable state for the check in progress: current title, name, review answer measurements, bath
 * and shower instruction lists, and three string photo slots each for shower and bath.
 */
using System.Collections.Generic;
using BathCheck.Models;

namespace BathCheck.Services
{
    public interface ISessionService
    {
        string CurrentTitle { get; set; }

        List<ReviewAnswer> Measurements { get; set; }

        string Name { get; set; }

        List<string> BathInstructions { get; set; }

        List<string> ShowerInstructions { get; set; }

        string ShowerPhoto0 { get; set; }

        string ShowerPhoto1 { get; set; }

        string ShowerPhoto2 { get; set; }

        string BathPhoto0 { get; set; }

        string BathPhoto1 { get; set; }

        string BathPhoto2 { get; set; }
    }
}
