namespace CytaRa.Resources
{
    /// <summary>
    /// Resources of the GS1 labels.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// The GS1 Application Identifiers (GS1 General Specifications) as an HTML table: AI, description, format
        /// (n = digits, an = characters, "..k" = up to k digits or characters; the last digit of a measure AI, here 0, is the number of decimals).
        /// The first data row is the SSCC (AI 00).
        /// </summary>
        public static string GS1 => @"<table class=""wikitable"">
<tbody>
<tr><th>AI</th><th>Description</th><th>Format</th></tr>
<tr><td>00</td><td>Serial Shipping Container Code (SSCC)</td><td>n2+n18</td></tr>
<tr><td>01</td><td>Global Trade Item Number (GTIN)</td><td>n2+n14</td></tr>
<tr><td>02</td><td>GTIN of contained trade items</td><td>n2+n14</td></tr>
<tr><td>10</td><td>Batch or lot number</td><td>n2+an..20</td></tr>
<tr><td>11</td><td>Production date (YYMMDD)</td><td>n2+n6</td></tr>
<tr><td>12</td><td>Due date (YYMMDD)</td><td>n2+n6</td></tr>
<tr><td>13</td><td>Packaging date (YYMMDD)</td><td>n2+n6</td></tr>
<tr><td>15</td><td>Best before date (YYMMDD)</td><td>n2+n6</td></tr>
<tr><td>16</td><td>Sell by date (YYMMDD)</td><td>n2+n6</td></tr>
<tr><td>17</td><td>Expiration date (YYMMDD)</td><td>n2+n6</td></tr>
<tr><td>20</td><td>Internal product variant</td><td>n2+n2</td></tr>
<tr><td>21</td><td>Serial number</td><td>n2+an..20</td></tr>
<tr><td>22</td><td>Consumer product variant</td><td>n2+an..20</td></tr>
<tr><td>235</td><td>Third Party Controlled, Serialised Extension of GTIN (TPX)</td><td>n3+an..28</td></tr>
<tr><td>240</td><td>Additional product identification assigned by the manufacturer</td><td>n3+an..30</td></tr>
<tr><td>241</td><td>Customer part number</td><td>n3+an..30</td></tr>
<tr><td>242</td><td>Made-to-Order variation number</td><td>n3+n..6</td></tr>
<tr><td>243</td><td>Packaging component number</td><td>n3+an..20</td></tr>
<tr><td>250</td><td>Secondary serial number</td><td>n3+an..30</td></tr>
<tr><td>251</td><td>Reference to source entity</td><td>n3+an..30</td></tr>
<tr><td>253</td><td>Global Document Type Identifier (GDTI)</td><td>n3+n13+an..17</td></tr>
<tr><td>254</td><td>GLN extension component</td><td>n3+an..20</td></tr>
<tr><td>255</td><td>Global Coupon Number (GCN)</td><td>n3+n13+n..12</td></tr>
<tr><td>30</td><td>Variable count of items</td><td>n2+n..8</td></tr>
<tr><td>3100</td><td>Net weight, kilograms</td><td>n4+n6</td></tr>
<tr><td>3110</td><td>Length or first dimension, metres</td><td>n4+n6</td></tr>
<tr><td>3120</td><td>Width, diameter, or second dimension, metres</td><td>n4+n6</td></tr>
<tr><td>3130</td><td>Depth, thickness, height, or third dimension, metres</td><td>n4+n6</td></tr>
<tr><td>3140</td><td>Area, square metres</td><td>n4+n6</td></tr>
<tr><td>3150</td><td>Net volume, litres</td><td>n4+n6</td></tr>
<tr><td>3160</td><td>Net volume, cubic metres</td><td>n4+n6</td></tr>
<tr><td>3300</td><td>Logistic weight, kilograms</td><td>n4+n6</td></tr>
<tr><td>3310</td><td>Length or first dimension, metres (logistic)</td><td>n4+n6</td></tr>
<tr><td>3320</td><td>Width, diameter, or second dimension, metres (logistic)</td><td>n4+n6</td></tr>
<tr><td>3330</td><td>Depth, thickness, height, or third dimension, metres (logistic)</td><td>n4+n6</td></tr>
<tr><td>3340</td><td>Area, square metres (logistic)</td><td>n4+n6</td></tr>
<tr><td>3350</td><td>Logistic volume, litres</td><td>n4+n6</td></tr>
<tr><td>3360</td><td>Logistic volume, cubic metres</td><td>n4+n6</td></tr>
<tr><td>3370</td><td>Kilograms per square metre</td><td>n4+n6</td></tr>
<tr><td>37</td><td>Count of trade items or trade item pieces contained in a logistic unit</td><td>n2+n..8</td></tr>
<tr><td>3900</td><td>Applicable amount payable or Coupon value, local currency</td><td>n4+n..15</td></tr>
<tr><td>3910</td><td>Applicable amount payable with ISO currency code</td><td>n4+n3+n..15</td></tr>
<tr><td>3920</td><td>Applicable amount payable, single monetary area (variable measure trade item)</td><td>n4+n..15</td></tr>
<tr><td>3930</td><td>Applicable amount payable with ISO currency code (variable measure trade item)</td><td>n4+n3+n..15</td></tr>
<tr><td>3940</td><td>Percentage discount of a coupon</td><td>n4+n4</td></tr>
<tr><td>400</td><td>Customer&#x27;s purchase order number</td><td>n3+an..30</td></tr>
<tr><td>401</td><td>Global Identification Number for Consignment (GINC)</td><td>n3+an..30</td></tr>
<tr><td>402</td><td>Global Shipment Identification Number (GSIN)</td><td>n3+n17</td></tr>
<tr><td>403</td><td>Routing code</td><td>n3+an..30</td></tr>
<tr><td>410</td><td>Ship to - Deliver to Global Location Number</td><td>n3+n13</td></tr>
<tr><td>411</td><td>Bill to - Invoice to Global Location Number</td><td>n3+n13</td></tr>
<tr><td>412</td><td>Purchased from Global Location Number</td><td>n3+n13</td></tr>
<tr><td>413</td><td>Ship for - Deliver for - Forward to Global Location Number</td><td>n3+n13</td></tr>
<tr><td>414</td><td>Identification of a physical location - Global Location Number</td><td>n3+n13</td></tr>
<tr><td>415</td><td>Global Location Number of the invoicing party</td><td>n3+n13</td></tr>
<tr><td>416</td><td>Global Location Number of the production or service location</td><td>n3+n13</td></tr>
<tr><td>417</td><td>Party Global Location Number</td><td>n3+n13</td></tr>
<tr><td>420</td><td>Ship to - Deliver to postal code within a single postal authority</td><td>n3+an..20</td></tr>
<tr><td>421</td><td>Ship to - Deliver to postal code with ISO country code</td><td>n3+n3+an..9</td></tr>
<tr><td>422</td><td>Country of origin of a trade item</td><td>n3+n3</td></tr>
<tr><td>423</td><td>Country of initial processing</td><td>n3+n3+n..12</td></tr>
<tr><td>424</td><td>Country of processing</td><td>n3+n3</td></tr>
<tr><td>425</td><td>Country of disassembly</td><td>n3+n3+n..12</td></tr>
<tr><td>426</td><td>Country covering full process chain</td><td>n3+n3</td></tr>
<tr><td>427</td><td>Country subdivision of origin</td><td>n3+an..3</td></tr>
<tr><td>7001</td><td>NATO Stock Number (NSN)</td><td>n4+n13</td></tr>
<tr><td>7002</td><td>UN/ECE meat carcasses and cuts classification</td><td>n4+an..30</td></tr>
<tr><td>7003</td><td>Expiration date and time</td><td>n4+n10</td></tr>
<tr><td>7004</td><td>Active potency</td><td>n4+n..4</td></tr>
<tr><td>7005</td><td>Catch area</td><td>n4+an..12</td></tr>
<tr><td>7006</td><td>First freeze date</td><td>n4+n6</td></tr>
<tr><td>7007</td><td>Harvest date</td><td>n4+n6..12</td></tr>
<tr><td>7008</td><td>Species for fishery purposes</td><td>n4+an..3</td></tr>
<tr><td>7009</td><td>Fishing gear type</td><td>n4+an..10</td></tr>
<tr><td>7010</td><td>Production method</td><td>n4+an..2</td></tr>
<tr><td>7020</td><td>Refurbishment lot ID</td><td>n4+an..20</td></tr>
<tr><td>7021</td><td>Functional status</td><td>n4+an..20</td></tr>
<tr><td>7022</td><td>Revision status</td><td>n4+an..20</td></tr>
<tr><td>7023</td><td>Global Individual Asset Identifier (GIAI) of an assembly</td><td>n4+an..30</td></tr>
<tr><td>8001</td><td>Roll products (width, length, core diameter, direction, splices)</td><td>n4+n14</td></tr>
<tr><td>8002</td><td>Cellular mobile telephone identifier</td><td>n4+an..20</td></tr>
<tr><td>8003</td><td>Global Returnable Asset Identifier (GRAI)</td><td>n4+n14+an..16</td></tr>
<tr><td>8004</td><td>Global Individual Asset Identifier (GIAI)</td><td>n4+an..30</td></tr>
<tr><td>8005</td><td>Price per unit of measure</td><td>n4+n6</td></tr>
<tr><td>8006</td><td>Identification of an individual trade item piece (ITIP)</td><td>n4+n14+n2+n2</td></tr>
<tr><td>8007</td><td>International Bank Account Number (IBAN)</td><td>n4+an..34</td></tr>
<tr><td>8008</td><td>Date and time of production</td><td>n4+n8+n..4</td></tr>
<tr><td>8009</td><td>Optically readable sensor indicator</td><td>n4+an..50</td></tr>
<tr><td>8010</td><td>Component/Part Identifier (CPID)</td><td>n4+an..30</td></tr>
<tr><td>8011</td><td>Component/Part Identifier serial number (CPID SERIAL)</td><td>n4+n..12</td></tr>
<tr><td>8012</td><td>Software version</td><td>n4+an..20</td></tr>
<tr><td>8013</td><td>Global Model Number (GMN)</td><td>n4+an..25</td></tr>
<tr><td>8017</td><td>Global Service Relation Number to identify the relationship between an organisation offering services and the provider of services</td><td>n4+n18</td></tr>
<tr><td>8018</td><td>Global Service Relation Number to identify the relationship between an organisation offering services and the recipient of services</td><td>n4+n18</td></tr>
<tr><td>8019</td><td>Service Relation Instance Number (SRIN)</td><td>n4+n..10</td></tr>
<tr><td>8020</td><td>Payment slip reference number</td><td>n4+an..25</td></tr>
<tr><td>8026</td><td>Identification of pieces of a trade item (ITIP) contained in a logistic unit</td><td>n4+n14+n2+n2</td></tr>
<tr><td>8110</td><td>Coupon code identification for use in North America</td><td>n4+an..70</td></tr>
<tr><td>8111</td><td>Loyalty points of a coupon</td><td>n4+n4</td></tr>
<tr><td>8112</td><td>Positive offer file coupon code identification for use in North America</td><td>n4+an..70</td></tr>
<tr><td>8200</td><td>Extended Packaging URL</td><td>n4+an..70</td></tr>
<tr><td>90</td><td>Information mutually agreed between trading partners</td><td>n2+an..30</td></tr>
<tr><td>91</td><td>Company internal information</td><td>n2+an..90</td></tr>
<tr><td>92</td><td>Company internal information</td><td>n2+an..90</td></tr>
<tr><td>93</td><td>Company internal information</td><td>n2+an..90</td></tr>
<tr><td>94</td><td>Company internal information</td><td>n2+an..90</td></tr>
<tr><td>95</td><td>Company internal information</td><td>n2+an..90</td></tr>
<tr><td>96</td><td>Company internal information</td><td>n2+an..90</td></tr>
<tr><td>97</td><td>Company internal information</td><td>n2+an..90</td></tr>
<tr><td>98</td><td>Company internal information</td><td>n2+an..90</td></tr>
<tr><td>99</td><td>Company internal information</td><td>n2+an..90</td></tr>
</tbody>
</table>";
    }
}
