<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the Windows Phone SDK's markup compiler: turns a .xaml into the other half of its partial class,
     a field for each x:Name and an InitializeComponent() that builds the elements, sets Text and Content and hooks the
     handlers. Layout, style and theme are left out. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml">
  <xsl:output method="text"/>
  <xsl:variable name="in" select="'        '"/>

  <xsl:template match="/*">
    <xsl:text>// Made from the .xaml by the stand-in markup step (stubs/WindowsPhone/Xaml.xslt).&#10;</xsl:text>
    <xsl:text>namespace </xsl:text><xsl:value-of select="substring-before(@x:Class, '.')"/>
    <xsl:text>&#10;{&#10;    partial class </xsl:text><xsl:value-of select="substring-after(@x:Class, '.')"/>
    <xsl:text>&#10;    {&#10;</xsl:text>
    <xsl:for-each select="//*[@x:Name]">
      <xsl:value-of select="concat($in, 'internal ')"/><xsl:apply-templates select="." mode="type"/>
      <xsl:value-of select="concat(' ', @x:Name, ';&#10;')"/>
    </xsl:for-each>
    <xsl:text>&#10;        public void InitializeComponent()&#10;        {&#10;</xsl:text>
    <xsl:apply-templates select="@*|*"/>
    <xsl:text>        }&#10;    }&#10;}&#10;</xsl:text>
  </xsl:template>

  <!-- Property elements (Grid.RowDefinitions, Application.Resources) are left out, but for the lifetime objects. -->
  <xsl:template match="*[contains(local-name(), '.')]"/>
  <xsl:template match="*[local-name() = 'Application.ApplicationLifetimeObjects']" priority="1">
    <xsl:apply-templates select="*"/>
  </xsl:template>

  <xsl:template match="*">
    <xsl:variable name="name"><xsl:apply-templates select="." mode="name"/></xsl:variable>
    <xsl:value-of select="$in"/>
    <xsl:if test="not(@x:Name)">var </xsl:if>
    <xsl:value-of select="concat($name, ' = new ')"/><xsl:apply-templates select="." mode="type"/>
    <xsl:text>();&#10;</xsl:text>
    <xsl:apply-templates select="@*"/>
    <xsl:value-of select="$in"/>
    <xsl:choose>
      <xsl:when test="not(../../..)">Content = </xsl:when>
      <xsl:when test="contains(local-name(..), '.')"><xsl:value-of select="substring-after(local-name(..), '.')"/>.Add(</xsl:when>
      <xsl:otherwise><xsl:apply-templates select=".." mode="name"/>.Children.Add(</xsl:otherwise>
    </xsl:choose>
    <xsl:value-of select="$name"/>
    <xsl:if test="../../.."><xsl:text>)</xsl:text></xsl:if>
    <xsl:text>;&#10;</xsl:text>
    <xsl:apply-templates select="*"/>
  </xsl:template>

  <xsl:template match="@Text|@Content">
    <xsl:value-of select="$in"/><xsl:apply-templates select=".." mode="name"/>
    <xsl:value-of select="concat('.', name(), ' = @&quot;')"/><xsl:value-of select="."/><xsl:text>";&#10;</xsl:text>
  </xsl:template>

  <xsl:template match="@Click|@Loaded|@Launching|@Closing|@Activated|@Deactivated">
    <xsl:value-of select="$in"/><xsl:apply-templates select=".." mode="name"/>
    <xsl:value-of select="concat('.', name(), ' += ')"/><xsl:value-of select="."/><xsl:text>;&#10;</xsl:text>
  </xsl:template>

  <xsl:template match="@*"/>

  <xsl:template match="/*" mode="name">this</xsl:template>
  <xsl:template match="*" mode="name">
    <xsl:value-of select="@x:Name"/>
    <xsl:if test="not(@x:Name)">e<xsl:value-of select="generate-id()"/></xsl:if>
  </xsl:template>

  <!-- The type's namespace: System.Windows.Controls, or the one that the prefix's clr-namespace names. -->
  <xsl:template match="*" mode="type">
    <xsl:choose>
      <xsl:when test="starts-with(namespace-uri(), 'clr-namespace:')">
        <xsl:value-of select="substring-before(substring-after(namespace-uri(), 'clr-namespace:'), ';')"/>
      </xsl:when>
      <xsl:otherwise>System.Windows.Controls</xsl:otherwise>
    </xsl:choose>
    <xsl:text>.</xsl:text><xsl:value-of select="local-name()"/>
  </xsl:template>
</xsl:stylesheet>
