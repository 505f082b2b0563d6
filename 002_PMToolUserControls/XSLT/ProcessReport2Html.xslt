<?xml version="1.0" encoding="utf-8"?>
<!-- Process report XML to an HTML page: the process, a table of its activities and a table of its relations. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="yes"/>
  <xsl:template match="/">
    <xsl:for-each select="ProcessReport/Process">
      <html>
        <head>
          <title><xsl:value-of select="@Name"/></title>
        </head>
        <body>
          <h1><xsl:value-of select="concat(@DisplayNo, ' ', @Name)"/></h1>
          <p><xsl:value-of select="Description"/></p>
          <h2>Activities</h2>
          <table border="1">
            <tr><th>No</th><th>Name</th><th>Type</th><th>Description</th></tr>
            <xsl:for-each select="Activities/Activity">
              <tr>
                <td><xsl:value-of select="@DisplayNo"/></td>
                <td><xsl:value-of select="@Name"/></td>
                <td><xsl:value-of select="@Type"/></td>
                <td><xsl:value-of select="Description"/></td>
              </tr>
            </xsl:for-each>
          </table>
          <h2>Relations</h2>
          <table border="1">
            <tr><th>Name</th><th>Origin</th><th>Destination</th></tr>
            <xsl:for-each select="Relations/Relation">
              <tr>
                <td><xsl:value-of select="@Name"/></td>
                <td><xsl:value-of select="@Origin"/></td>
                <td><xsl:value-of select="@Destination"/></td>
              </tr>
            </xsl:for-each>
          </table>
        </body>
      </html>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
