-- dranevan back office: database schema for SQL Server (ForSetting.db_src_kind 1).
--
-- The program creates no tables. This file creates every table and every column that
-- the program reads or writes on its SQL Server path, typed from how the code uses them:
-- int for 0/1/2 flags and counts, datetime for dates, nvarchar for text, nvarchar(max)
-- for long texts, money/float where a value is parsed as a number.
-- Each table has a primary key, because the SqlCommandBuilder adapters need one.
-- Defaults are given only where the code relies on them, mostly flags that new rows
-- must carry as 0 because queries select on flag=0 or the code int.Parses the value.
--
-- Written in a small T-SQL subset (create table, int, bigint, float, money, decimal,
-- datetime, nvarchar, varbinary, default, primary key) so the SQL Server stand-in can
-- translate it for PostgreSQL. Names are lower case. The code spells a few of them
-- in mixed case (PROVINCE, CITY_NAME, customerCode ...), which is fine because
-- names are case-insensitive on both the SQL and the DataRow side.
-- The Access-only tables fchguid and tuihuoguid (ForSetting, OleDb) are not created.

-- Orders. One row per pickup order, addressed everywhere by sales_guid.
create table sales (
    sales_guid nvarchar(100) not null,
    recin_companyid nvarchar(50),
    sales_oderinfo_user nvarchar(100),
    sales_orderinfo_address nvarchar(500),
    sales_orderinfo_phone nvarchar(50),
    sales_orderinfo_type nvarchar(100),
    sales_orderinfo_ewm nvarchar(100),
    sales_orderinfo_fwm nvarchar(100),
    sales_orderinfo_ipaddress nvarchar(50),
    sales_orderinfo_date datetime,
    sales_orderinfo_download_date datetime,
    sales_who_download nvarchar(50),
    sales_submit_order_src nvarchar(50),
    sales_who nvarchar(100),
    sales_d_province nvarchar(50),
    sales_d_city nvarchar(50),
    sales_remark nvarchar(max),
    sales_ckr_phone nvarchar(50),
    sales_goods nvarchar(200),
    sales_pre_express_date datetime,
    sales_lq_action_date datetime,
    sales_lq_action_pici nvarchar(100),
    sales_lq_scan_sales_date datetime,
    sales_is_resend int,
    sales_resend_product nvarchar(200),
    sales_need_to_update int,
    sales_is_copy_to_print int not null default 0,
    sales_express_company nvarchar(50),
    sales_express_number nvarchar(500),
    sales_express_pici_date datetime,
    sales_is_add_express int not null default 0,
    sales_add_express_date datetime,
    sales_is_print int not null default 0,
    sales_print_date datetime,
    sales_which_mengdian_print nvarchar(50),
    sales_is_submit_sms int not null default 0,
    sales_submit_sms_date datetime,
    sales_send_sms int not null default 0,
    sales_is_uploadexpress int not null default 0,
    sales_uploadexpress_date datetime,
    sales_is_getexpress_from_sf int,
    sf_mdd_code nvarchar(50),
    sales_yjd_code nvarchar(50),
    sales_weight float,
    sales_have_router int,
    sales_router_msg nvarchar(max),
    -- written as a date text, but SfRoute reads it as a flag compared with 0
    sales_add_router_date nvarchar(50) default '0',
    sales_is_add_jxs int,
    sales_which_jxs_send nvarchar(50),
    sales_append_jxs_date datetime,
    sales_is_update_send_jxs int not null default 0,
    sales_is_update_send_jxs_date datetime,
    sales_is_add_jd_express int,
    sales_is_jd_can_send int,
    sales_is_send_to_jd int,
    jd_print_result nvarchar(500),
    jd_jk_isset_yuyue int not null default 0,
    jd_jk_set_yuyue_date datetime,
    jd_jk_isset_fahuo int not null default 0,
    jd_jk_set_fahuo_date datetime,
    primary key (sales_guid)
);

-- Deleted orders, kept with the same columns as sales.
create table delrd (
    sales_guid nvarchar(100) not null,
    recin_companyid nvarchar(50),
    sales_oderinfo_user nvarchar(100),
    sales_orderinfo_address nvarchar(500),
    sales_orderinfo_phone nvarchar(50),
    sales_orderinfo_type nvarchar(100),
    sales_orderinfo_ewm nvarchar(100),
    sales_orderinfo_fwm nvarchar(100),
    sales_orderinfo_ipaddress nvarchar(50),
    sales_orderinfo_date datetime,
    sales_orderinfo_download_date datetime,
    sales_who_download nvarchar(50),
    sales_submit_order_src nvarchar(50),
    sales_who nvarchar(100),
    sales_d_province nvarchar(50),
    sales_d_city nvarchar(50),
    sales_remark nvarchar(max),
    sales_ckr_phone nvarchar(50),
    sales_goods nvarchar(200),
    sales_pre_express_date datetime,
    sales_lq_action_date datetime,
    sales_lq_action_pici nvarchar(100),
    sales_lq_scan_sales_date datetime,
    sales_is_resend int,
    sales_resend_product nvarchar(200),
    sales_need_to_update int,
    sales_is_copy_to_print int not null default 0,
    sales_express_company nvarchar(50),
    sales_express_number nvarchar(500),
    sales_express_pici_date datetime,
    sales_is_add_express int not null default 0,
    sales_add_express_date datetime,
    sales_is_print int not null default 0,
    sales_print_date datetime,
    sales_which_mengdian_print nvarchar(50),
    sales_is_submit_sms int not null default 0,
    sales_submit_sms_date datetime,
    sales_send_sms int not null default 0,
    sales_is_uploadexpress int not null default 0,
    sales_uploadexpress_date datetime,
    sales_is_getexpress_from_sf int,
    sf_mdd_code nvarchar(50),
    sales_yjd_code nvarchar(50),
    sales_weight float,
    sales_have_router int,
    sales_router_msg nvarchar(max),
    sales_add_router_date nvarchar(50) default '0',
    sales_is_add_jxs int,
    sales_which_jxs_send nvarchar(50),
    sales_append_jxs_date datetime,
    sales_is_update_send_jxs int not null default 0,
    sales_is_update_send_jxs_date datetime,
    sales_is_add_jd_express int,
    sales_is_jd_can_send int,
    sales_is_send_to_jd int,
    jd_print_result nvarchar(500),
    jd_jk_isset_yuyue int not null default 0,
    jd_jk_set_yuyue_date datetime,
    jd_jk_isset_fahuo int not null default 0,
    jd_jk_set_fahuo_date datetime,
    primary key (sales_guid)
);

-- Scanned cards, grouped into batches by verify_pici, addressed by card number.
-- verify_action_status: 0 new, 1 activated, 2 pickup closed, 3 picked up, 4 JD refund,
-- -1 and -2 failed activation and close.
create table verify (
    verify_barcode nvarchar(100) not null,
    recin_companyid nvarchar(50),
    verify_date datetime,
    verify_jxs_id nvarchar(50),
    verify_jxs_name nvarchar(100),
    verify_type nvarchar(100),
    verify_pici nvarchar(100),
    verify_who_scan nvarchar(50),
    verify_who_down_order nvarchar(50),
    verify_remark nvarchar(max),
    verify_action_status int not null default 0,
    verify_action_date datetime,
    verify_is_define_end_date int,
    verify_define_end_date datetime,
    verify_is_define_datezone int,
    verify_is_from_month nvarchar(50),
    verify_is_to_month nvarchar(50),
    verify_is_send_to_jd int not null default 0,
    verify_sendtojd_date datetime,
    primary key (verify_barcode)
);

-- Dealers and shipping points, addressed by jxs_id.
create table zentelix_jxs (
    jxs_id nvarchar(50) not null,
    recin_companyid nvarchar(50),
    jxs_pwd nvarchar(50),
    jxs_companyname nvarchar(100),
    jxs_name nvarchar(100),
    jxs_phone nvarchar(50),
    jxs_address nvarchar(200),
    jxs_add_date datetime,
    jxs_type int,
    jxs_as_jxs int,
    jxs_max_send_packages int,
    jxs_belong_province nvarchar(50),
    jxs_belong_city nvarchar(50),
    jxs_sf_peopele nvarchar(50),
    jxs_payzone nvarchar(100),
    jxs_which_jd_type int,
    jxs_jd_sjid nvarchar(50),
    jxs_jd_dpid nvarchar(50),
    jxs_jd_dpname nvarchar(100),
    primary key (jxs_id)
);

-- Sender and courier settings, one row per company.
create table companyinfo (
    recin_companyid nvarchar(50) not null,
    companyinfo_name nvarchar(100),
    companyinfo_contact nvarchar(50),
    companyinfo_address nvarchar(200),
    companyinfo_phone nvarchar(50),
    companyinfo_ca nvarchar(50),
    companyinfo_ac nvarchar(50),
    companyinfo_sfexpress_people nvarchar(50),
    companyinfo_sf_unioncount int not null default 0,
    companyinfo_sf_monthcode nvarchar(50),
    companyinfo_sf_custid nvarchar(50),
    companyinfo_sf_monthpwd nvarchar(100),
    companyinfo_sf_remark nvarchar(max),
    companyinfo_j_province nvarchar(50),
    companyinfo_j_city nvarchar(50),
    companyinfo_yjd_code nvarchar(50),
    expressone nvarchar(50),
    primary key (recin_companyid)
);

-- Sub-accounts (operators) listed in the shipping window.
create table opuser (
    id int identity(1,1) not null,
    opuser_name nvarchar(50),
    primary key (id)
);

-- Blank waybill number stock, addressed by number.
create table local_express (
    local_express_number nvarchar(50) not null,
    local_express_company nvarchar(50),
    local_express_date datetime,
    recin_companyid nvarchar(50),
    local_express_is_used int not null default 0,
    local_express_used_date datetime,
    primary key (local_express_number)
);

-- JD waybill number stock, addressed by number.
create table zentelix_jd_express (
    jd_express_number nvarchar(50) not null,
    jd_get_date datetime,
    recin_companyid nvarchar(50),
    jd_is_used int not null default 0,
    jd_used_date datetime,
    jd_is_pre_used int not null default 0,
    jd_pre_used_date datetime,
    jd_pre_used_order_guid nvarchar(100),
    jd_pre_used_times int not null default 0,
    jd_print_result nvarchar(500),
    primary key (jd_express_number)
);

-- Provinces and cities JD delivers to.
create table zentelix_jd_address (
    id int identity(1,1) not null,
    jd_province nvarchar(50),
    jd_city nvarchar(50),
    recin_companyid nvarchar(50),
    primary key (id)
);

-- JD open platform account settings, one row per company.
-- The code spells customerCode goodsType wareHouseCode salePlat senderName
-- senderAddress packageCount in mixed case.
create table zentelix_jd_express_limit_count (
    recin_companyid nvarchar(50) not null,
    jd_express_count int,
    app_key nvarchar(100),
    app_secret nvarchar(200),
    access_token nvarchar(200),
    customercode nvarchar(50),
    sign nvarchar(200),
    goodstype nvarchar(50),
    warehousecode nvarchar(50),
    saleplat nvarchar(50),
    sendername nvarchar(50),
    senderaddress nvarchar(200),
    packagecount int,
    weight float,
    vloumn float,
    primary key (recin_companyid)
);

-- Stock per card type, addressed by name.
create table zentelix_store (
    zentelix_store_name nvarchar(100) not null,
    zentelix_store_action_count int not null default 0,
    primary key (zentelix_store_name)
);

-- Card types with price and parcel weight.
create table zentelix_quan (
    id int identity(1,1) not null,
    quan_type nvarchar(100),
    quan_price money,
    quan_product_weight float,
    recin_companyid nvarchar(50),
    primary key (id)
);

-- SMS signature, one row per company.
create table sms_template (
    recin_companyid nvarchar(50) not null,
    sms_template_info nvarchar(500),
    primary key (recin_companyid)
);

-- Provinces without fuel surcharge, per shipping point.
create table noplanezone (
    id int identity(1,1) not null,
    noplane_province nvarchar(50),
    belong_jxs nvarchar(50),
    add_date datetime,
    primary key (id)
);

-- Province and city list with the shipping point each province is assigned to.
-- The code spells PROVINCE and CITY_NAME in upper case.
create table tm_base_filter_city (
    id int identity(1,1) not null,
    province nvarchar(50),
    city_name nvarchar(50),
    is_add_jxs int not null default 0,
    which_jxs nvarchar(50),
    append_jxs_date datetime,
    primary key (id)
);

-- Operation log.
create table log (
    id int identity(1,1) not null,
    log_who_op nvarchar(50),
    log_op_date datetime,
    log_which_kind_op int,
    log_cardnumber nvarchar(100),
    log_pici nvarchar(100),
    log_type nvarchar(100),
    log_modify_jxs nvarchar(50),
    log_modify_type nvarchar(100),
    primary key (id)
);
