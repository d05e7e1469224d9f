using PayClient.Controllers;
using System;
using System.Diagnostics.CodeAnalysis;

namespace PayClient.Forms
{
    /// <summary>
    /// Enum ControllerType
    /// </summary>
    public enum ControllerType
    {
        /// <summary>
        /// Classical retail case
        /// </summary>
        Retail,
        /// <summary>
        /// Dedicated for CAT use case
        /// </summary>
        PetrolIndoor,
        /// <summary>
        /// Dedicated for CAT with card at POS use case
        /// </summary>
        PetrolOutdoor,
        /// <summary>
        /// Dedicated for FTA purchase flow +
        /// </summary>
        Vending,
        /// <summary>
        /// Flexo POS is dedicated for transit transaction transaction flow
        /// </summary>
        Flexo
    }
}
