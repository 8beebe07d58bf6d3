using System;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Service entity which holds the pricing reference data </summary>
    [Serializable]
    public class PricingReferences
    {
        /// <summary> Gets/SetInvalid Pricing Indication</summary>        
        public bool InvalidPricing { get; set; }
        /// <summary> Gets/SetCost</summary>        
        public double Cost { get; set; }
        /// <summary> For Setting B&W UnitPrice</summary>
        public double BWUnitPrice { get; set; }
        /// <summary> For Setting B&W Item Code</summary>		
        public string BWItemCode { get; set; }
        /// <summary> For Setting B&W Copy UnitPrice</summary>        
        public double BWUnitPriceCopy { get; set; }
        /// <summary> For Setting B&W Copy Item Code</summary>        
        public string BWItemCodeCopy { get; set; }
        /// <summary> For Setting Color UnitPrice</summary>        
        public double ColorUnitPrice { get; set; }
        /// <summary> For Setting Color Item Code</summary>        
        public string ColorItemCode { get; set; }
        /// <summary> For Setting Color Copy UnitPrice</summary>        
        public double ColorUnitPriceCopy { get; set; }
        /// <summary> For Setting Color Copy Item Code</summary>        
        public string ColorItemCodeCopy { get; set; }
        /// <summary> For Setting Grayscale UnitPrice</summary>
        public double GrayScaleUnitPrice { get; set; }
        /// <summary> For Setting Grayscale Item Code</summary>
        public string GrayScaleItemCode { get; set; }
        /// <summary> For Setting Grayscale Copy UnitPrice</summary>
        public double GrayScaleUnitPriceCopy { get; set; }
        /// <summary> For Setting Grayscale Copy Item Code</summary>
        public string GrayScaleItemCodeCopy { get; set; }
        /// <summary> For Setting Coverage UnitPrice</summary>        
        public double CoverageUnitPrice { get; set; }
        /// <summary> For Setting Coverage Item Code</summary>        
        public string CoverageItemCode { get; set; }
        /// <summary> For Setting Duplex B&W UnitPrice</summary>        
        public double DuplexBWUnitPrice { get; set; }
        /// <summary> For Setting Duplex B&W Item Code</summary>        
        public string DuplexBWItemCode { get; set; }
        /// <summary> For Setting Duplex Color UnitPrice</summary>        
        public double DuplexColorUnitPrice { get; set; }
        /// <summary> For Setting Duplex Color Item Code</summary>        
        public string DuplexColorItemCode { get; set; }
        /// <summary> For Setting Duplex BW Pic UnitPrice</summary>
        public double DuplexBWUnitPriceCopy { get; set; }
        /// <summary> For Setting Duplex BW Item Code</summary>
        public string DuplexBWItemCodeCopy { get; set; }
        /// <summary> For Setting Duplex Color UnitPrice</summary>
        public double DuplexColorUnitPriceCopy { get; set; }
        /// <summary> For Setting Duplex Color Item Code</summary>
        public string DuplexColorItemCodeCopy { get; set; }
        /// <summary> For Setting Coverage Monotone Lines UnitPrice</summary>        
        public double CoverageMonoLinesUnitPrice { get; set; }
        /// <summary> For Setting Coverage Monotone Lines Item Code</summary>
        public string CoverageMonoLinesItemCode { get; set; }
        /// <summary> For Setting Coverage Color Lines UnitPrice</summary>        
        public double CoverageColorLinesUnitPrice { get; set; }
        /// <summary> For Setting Coverage Color Lines Item Code</summary>
        public string CoverageColorLinesItemCode { get; set; }
        /// <summary> For Setting Coverage Low Density coverage UnitPrice</summary>        
        public double CoverageLowDensityUnitPrice { get; set; }
        /// <summary> For Setting Coverage Low Density coverage Item Code</summary>
        public string CoverageLowDensityItemCode { get; set; }
        /// <summary> For Setting Coverage High Density coverage UnitPrice</summary>        
        public double CoverageHighDensityUnitPrice { get; set; }
        /// <summary> For Setting Coverage High Density coverage Item Code</summary>
        public string CoverageHighDensityItemCode { get; set; }
        /// <summary> For Setting Coverage Blueprint UnitPrice</summary>        
        public double CoverageBluePrintUnitPrice { get; set; }
        /// <summary> For Setting Coverage Blueprint Item Code</summary>
        public string CoverageBluePrintItemCode { get; set; }
        /// <summary> For Setting Coverage Specialmedia UnitPrice</summary>        
        public double CoverageSpecialMediaUnitPrice { get; set; }
        /// <summary> For Setting Coverage Specialmedia Item Code</summary>
        public string CoverageSpecialMediaItemCode { get; set; }

        /// <summary> For Setting Coverage Premium Quantity UnitPrice</summary>        
        public double CoveragePremiumQuantityUnitPrice { get; set; }
        /// <summary> For Setting Coverage Premium Quantity Item Code</summary>
        public string CoveragePremiumQuantityItemCode { get; set; }
    }
}
