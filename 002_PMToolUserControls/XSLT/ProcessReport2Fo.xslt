<?xml version="1.0" encoding="utf-8"?>
<!-- Process report XML to an XSL-FO document: the process, then its activities and its relations as a block a row. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
  <xsl:output method="xml" indent="yes"/>
  <xsl:template match="/">
    <fo:root>
      <fo:layout-master-set>
        <fo:simple-page-master master-name="A4" page-width="210mm" page-height="297mm" margin="20mm">
          <fo:region-body/>
        </fo:simple-page-master>
      </fo:layout-master-set>
      <fo:page-sequence master-reference="A4">
        <fo:flow flow-name="xsl-region-body">
          <xsl:for-each select="ProcessReport/Process">
            <fo:block font-size="16pt" font-weight="bold"><xsl:value-of select="concat(@DisplayNo, ' ', @Name)"/></fo:block>
            <fo:block><xsl:value-of select="Description"/></fo:block>
            <fo:block font-size="13pt" font-weight="bold" space-before="12pt">Activities</fo:block>
            <fo:block font-weight="bold">No | Name | Type | Description</fo:block>
            <xsl:for-each select="Activities/Activity">
              <fo:block><xsl:value-of select="concat(@DisplayNo, ' | ', @Name, ' | ', @Type, ' | ', Description)"/></fo:block>
            </xsl:for-each>
            <fo:block font-size="13pt" font-weight="bold" space-before="12pt">Relations</fo:block>
            <fo:block font-weight="bold">Name | Origin | Destination</fo:block>
            <xsl:for-each select="Relations/Relation">
              <fo:block><xsl:value-of select="concat(@Name, ' | ', @Origin, ' | ', @Destination)"/></fo:block>
            </xsl:for-each>
          </xsl:for-each>
        </fo:flow>
      </fo:page-sequence>
    </fo:root>
  </xsl:template>
</xsl:stylesheet>
