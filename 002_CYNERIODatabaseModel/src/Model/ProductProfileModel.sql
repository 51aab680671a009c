-- Tables of the ProductProfileModel database (SQLite).
CREATE TABLE band (band_id INTEGER PRIMARY KEY, name NVARCHAR, min_frequency REAL, max_frequency REAL, product_fk INTEGER);
CREATE TABLE channel_group (channel_group_id INTEGER PRIMARY KEY, name NVARCHAR, band_fk INTEGER);
CREATE TABLE company (company_id INTEGER PRIMARY KEY, name NVARCHAR);
CREATE TABLE frequency_channel (frequency_channel_id INTEGER PRIMARY KEY, channel INTEGER, frequency REAL, channel_group_fk INTEGER);
CREATE TABLE limit_block (limit_block_id INTEGER PRIMARY KEY, min_frequency REAL, max_frequency REAL, band_fk INTEGER);
CREATE TABLE parameter_set (parameter_set_id INTEGER PRIMARY KEY, name NVARCHAR, product_fk INTEGER);
CREATE TABLE pre_country (pre_country_id INTEGER PRIMARY KEY, name NVARCHAR, band_fk INTEGER);
CREATE TABLE preset (preset_id INTEGER PRIMARY KEY, name NVARCHAR, data NVARCHAR, parameter_set_fk INTEGER);
CREATE TABLE product (product_id INTEGER PRIMARY KEY, name NVARCHAR, vd_id INTEGER, company_fk INTEGER);
